/*
 * Lives across level loads and captures a numbered screenshot into the data folder when its key
 * is pressed; a number already taken by a file is skipped.
 */
using UnityEngine;


public class cScreenshotMaker : MonoBehaviour
{
	int m_index = 0;
	
	
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}
	
	
	void Update()
	{
		if (Input. GetKeyDown(KeyCode. F12))
		{
			string filename;
			do
			{
				++m_index;
				filename = Application. persistentDataPath + "/screenshot" + m_index + ".png";
			}
			while (System.IO.File. Exists(filename));
			
			Application. CaptureScreenshot(filename);
		}
	}
}
