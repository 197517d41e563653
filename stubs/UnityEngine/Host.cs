/*
 * Stand-in for the Unity player's loop (not the engine): levels are registered by name with a
 * builder that creates their objects; each frame starts, then updates, every active behaviour,
 * advances the coroutines and moves time by a fixed step, with no sleeping. A level asked for
 * during a frame is loaded at its end; Application.Quit ends the loop.
 */
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public static Dictionary<string, System.Action> m_levels = new Dictionary<string, System.Action>();
		/// <summary>
		/// Called after each frame, as the player's own input would come in.
		/// </summary>
		public static System.Action m_afterFrame;
		public static int m_levelFrame = 0;
		
		internal static List<GameObject> m_objects = new List<GameObject>();
		internal static List<Coroutine> m_coroutines = new List<Coroutine>();
		internal static string m_nextLevel;
		internal static bool m_isQuit = false;
		
		
		public static void run(string level)
		{
			m_objects. Clear();
			m_coroutines. Clear();
			m_isQuit = false;
			Time. time = 0.0f;
			m_nextLevel = level;
			loadNextLevel();
			
			while ( ! m_isQuit)
			{
				frame();
			}
		}
		
		
		static void frame()
		{
			++m_levelFrame;
			
			foreach (MonoBehaviour behaviour in activeBehaviours())
			{
				if ( ! behaviour. m_isStarted)
				{
					behaviour. m_isStarted = true;
					call(behaviour, "Start");
				}
			}
			
			foreach (MonoBehaviour behaviour in activeBehaviours())
			{
				call(behaviour, "Update");
			}
			
			foreach (Coroutine coroutine in m_coroutines. ToArray())
			{
				coroutine. step();
			}
			
			Time. time += Time. deltaTime;
			Input. m_keysDown. Clear();
			
			if (m_afterFrame != null)
			{
				m_afterFrame();
			}
			
			if (m_nextLevel != null && ! m_isQuit)
			{
				loadNextLevel();
			}
		}
		
		
		static void loadNextLevel()
		{
			m_objects. RemoveAll(obj => ! obj. m_isKept);
			m_coroutines. RemoveAll(coroutine => ! coroutine. m_owner. gameObject. m_isKept);
			
			Application. loadedLevelName = m_nextLevel;
			m_nextLevel = null;
			m_levelFrame = 0;
			Debug. Log("level " + Application. loadedLevelName);
			m_levels[Application. loadedLevelName]();
		}
		
		
		internal static List<MonoBehaviour> activeBehaviours()
		{
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject obj in m_objects. ToArray())
			{
				if (obj. m_isActive)
				{
					behaviours. AddRange(obj. m_components. FindAll(c => c is MonoBehaviour). ConvertAll(c => (MonoBehaviour)c));
				}
			}
			
			return behaviours;
		}
		
		
		internal static void call(MonoBehaviour behaviour, string methodName)
		{
			MethodInfo method = behaviour. GetType(). GetMethod(methodName, BindingFlags. Instance | BindingFlags. Public | BindingFlags. NonPublic, null, System.Type. EmptyTypes, null);
			if (method != null)
			{
				method. Invoke(behaviour, BindingFlags. DoNotWrapExceptions, null, null, null);
			}
		}
	}
}
