/*
 * Stand-ins for the two plug-ins (not the plug-ins): the UI kit's sprite, which only keeps its
 * sprite name, and the analytics service, which is not reached: a custom event goes to the log.
 */
using System.Collections.Generic;

namespace UnityEngine
{
	public class UISprite : MonoBehaviour
	{
		public string spriteName;
	}
	
	
	public class UnityAnalyticsIntegration : MonoBehaviour
	{
	}
}


namespace UnityEngine.Cloud.Analytics
{
	public static class UnityAnalytics
	{
		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			string text = "analytics event " + customEventName + ":";
			foreach (KeyValuePair<string, object> pair in eventData)
			{
				text += " " + pair. Key + " = " + pair. Value;
			}
			
			Debug. Log(text);
		}
	}
}
