/*
 * Stand-in for the Unity engine (not the engine): scripts and their coroutines, which the host's
 * loop advances once a frame.
 */
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Component
	{
		internal bool m_isStarted = false;
		
		
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo method = GetType(). GetMethod(methodName, BindingFlags. Instance | BindingFlags. Public | BindingFlags. NonPublic);
			return StartCoroutine((IEnumerator)method. Invoke(this, BindingFlags. DoNotWrapExceptions, null, new object[] { value }, null));
		}
		
		
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine();
			coroutine. m_owner = this;
			coroutine. m_routine = routine;
			Host. m_coroutines. Add(coroutine);
			coroutine. step();
			return coroutine;
		}
	}
	
	
	public class Coroutine
	{
		internal MonoBehaviour m_owner;
		internal IEnumerator m_routine;
		internal float m_wakeTime = 0.0f;
		
		
		/// <summary>
		/// Steps even while the owner's GameObject is inactive, unlike Unity, which stops a
		/// coroutine when its GameObject is deactivated.
		/// </summary>
		internal void step()
		{
			if (Time. time < m_wakeTime)
			{
				return;
			}
			
			if ( ! m_routine. MoveNext())
			{
				Host. m_coroutines. Remove(this);
			}
			else if (m_routine. Current is WaitForSeconds wait)
			{
				m_wakeTime = Time. time + wait. m_seconds;
			}
		}
	}
	
	
	public class WaitForSeconds
	{
		internal float m_seconds;
		
		
		public WaitForSeconds(float seconds)
		{
			m_seconds = seconds;
		}
	}
}
