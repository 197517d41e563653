/*
 * Stand-in for the Unity engine (not the engine): assets from the Resources folder beside the
 * program. A .xml or .txt file gives a TextAsset, a .prefab an empty GameObject, a missing one null.
 */
using System.IO;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		public string text;
	}
	
	
	public static class Resources
	{
		public static Object Load(string path)
		{
			string file = Path. Combine(System.AppContext. BaseDirectory, "Resources", path);
			foreach (string extension in new string[] { ".xml", ".txt" })
			{
				if (File. Exists(file + extension))
				{
					TextAsset asset = new TextAsset();
					asset. name = Path. GetFileName(path);
					asset. text = File. ReadAllText(file + extension);
					return asset;
				}
			}
			
			if (File. Exists(file + ".prefab"))
			{
				GameObject prefab = new GameObject(false);
				prefab. name = Path. GetFileName(path);
				return prefab;
			}
			
			return null;
		}
	}
}
