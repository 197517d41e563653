/*
 * Stand-in for the Unity engine (not the engine): the base of scene objects and components.
 */
namespace UnityEngine
{
	public class Object
	{
		public string name;
		
		
		public static Object Instantiate(Object original)
		{
			GameObject copy = new GameObject();
			copy. name = original. name + "(Clone)";
			return copy;
		}
		
		
		public static void DontDestroyOnLoad(Object target)
		{
			((GameObject)target). m_isKept = true;
		}
	}
	
	
	public class Component : Object
	{
		public GameObject gameObject;
	}
}
