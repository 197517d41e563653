/*
 * Lives across level loads and saves the settings when the application quits.
 */
using UnityEngine;


public class cQuitListener : MonoBehaviour
{
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}
	
	
	void OnApplicationQuit()
	{
		cGlobal.shutdown();
	}
}
