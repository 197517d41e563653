/*
 * Runs global init, then loads the MainMenu scene after one second.
 */
using UnityEngine;


public class cIntro : MonoBehaviour
{	
	float m_time = 1.0f;
	
	void Start()
	{
		cGlobal.init();
	}
	
	
	void Update()
	{
		m_time -= Time.deltaTime;
		if (m_time <= 0.0f)
		{
			Application.LoadLevel("MainMenu");
		}
	}
}
