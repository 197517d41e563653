/*
 * Stand-in for the Unity engine (not the engine): the value types that the scripts use.
 */
namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;
		
		
		public Vector3(float x, float y, float z)
		{
			this. x = x;
			this. y = y;
			this. z = z;
		}
	}
	
	
	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;
		
		public static Color red = new Color { r = 1.0f, a = 1.0f };
		public static Color green = new Color { g = 1.0f, a = 1.0f };
	}
}
