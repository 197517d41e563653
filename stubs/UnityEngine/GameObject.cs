/*
 * Stand-in for the Unity engine (not the engine): a scene object holding components. A new one
 * joins the current level; Resources.Load makes one that stays out of it, as an asset.
 */
using System.Collections.Generic;

namespace UnityEngine
{
	public class GameObject : Object
	{
		public string tag = "Untagged";
		
		internal bool m_isActive = true;
		internal bool m_isKept = false;
		internal List<Component> m_components = new List<Component>();
		
		
		public GameObject() : this(true)
		{
		}
		
		
		internal GameObject(bool isInScene)
		{
			name = "New Game Object";
			if (isInScene)
			{
				Host. m_objects. Add(this);
			}
		}
		
		
		public void SetActive(bool value)
		{
			m_isActive = value;
		}
		
		
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component. gameObject = this;
			m_components. Add(component);
			if (component is MonoBehaviour behaviour)
			{
				Host. call(behaviour, "Awake");
			}
			
			return component;
		}
		
		
		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in m_components)
			{
				if (component is T found)
				{
					return found;
				}
			}
			
			return null;
		}
		
		
		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Host. m_objects. Find(obj => obj. m_isActive && obj. tag == tag);
		}
	}
}
