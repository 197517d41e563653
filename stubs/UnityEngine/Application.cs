/*
 * Stand-in for the Unity engine (not the engine): levels, the data folder, links, quitting and
 * screenshots. No browser is opened and no renderer draws: OpenURL only logs, and a screenshot
 * is a blank file.
 */
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName = string.Empty;
		public static string persistentDataPath = Directory. CreateDirectory(Path. Combine(System.Environment. GetFolderPath(System.Environment.SpecialFolder. LocalApplicationData), "solitaire")). FullName;
		
		
		public static void LoadLevel(string name)
		{
			Host. m_nextLevel = name;
		}
		
		
		public static void OpenURL(string url)
		{
			Debug. Log("open url " + url);
		}
		
		
		public static void Quit()
		{
			foreach (MonoBehaviour behaviour in Host. activeBehaviours())
			{
				Host. call(behaviour, "OnApplicationQuit");
			}
			
			Host. m_isQuit = true;
		}
		
		
		public static void CaptureScreenshot(string filename)
		{
			File. WriteAllBytes(filename, new byte[0]);
			Debug. Log("screenshot " + filename);
		}
	}
	
	
	public static class Time
	{
		public static float deltaTime = 0.02f;
		public static float time = 0.0f;
	}
	
	
	public static class AudioListener
	{
		public static float volume = 1.0f;
	}
	
	
	public static class Debug
	{
		public static void Log(object message)
		{
			System.Console. WriteLine(message);
		}
	}
	
	
	public static class Random
	{
		static System.Random m_random = new System.Random();
		
		
		public static int Range(int min, int max)
		{
			return m_random. Next(min, max);
		}
	}
	
	
	public enum KeyCode
	{
		F12
	}
	
	
	public static class Input
	{
		/// <summary>
		/// Keys pressed in this frame; the host clears them at the frame's end.
		/// </summary>
		public static System.Collections.Generic.HashSet<KeyCode> m_keysDown = new System.Collections.Generic.HashSet<KeyCode>();
		
		
		public static bool GetKeyDown(KeyCode key)
		{
			return m_keysDown. Contains(key);
		}
	}
}
