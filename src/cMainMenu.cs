/*
 * Sets up the main menu: it initializes global settings, applies the saved table background, and
 * shows only the current project's menu and the first button set. onStartGame fades out, waits one
 * second, then stores the chosen rules filename and loads the Game scene.
 */
using UnityEngine;
using System.Collections;


public class cMainMenu : MonoBehaviour
{
	public GameObject m_fade;
	
	public GameObject[] m_buttonsSets;
	public GameObject[] m_mainMenus;
	
	int m_curButtonSet;
	

	void Start()
	{
		cGlobal.init();
		
		cButtonExtended.m_numTimesBlurActivated = 0;
		
		GameObject tableBackground = GameObject. FindGameObjectWithTag("TableBackground");
		UISprite tableSprite = tableBackground. GetComponent<UISprite>();
		tableSprite. spriteName = "Back" + cGlobal. m_backgroundIndex;
		
		
		foreach (GameObject mainMenu in m_mainMenus)
		{
			mainMenu. SetActive(false);
		}
		
		// The project enum value is used as an index into m_mainMenus, so the array must follow
		// the enum order.
		m_mainMenus[(int)cGlobal. m_project]. SetActive(true);

		switchButtonSet(0);
	}


	IEnumerator onStartGame(string gameName)
	{
		m_fade. SetActive(true);
		
		yield return new WaitForSeconds(1.0f);
		
		cGlobal.m_rulesFilename = gameName;
		Application.LoadLevel("Game");
	}
	
	void Update()
	{
	}
	
	
	void switchButtonSet(int set)
	{
		m_curButtonSet = set;
		
		for (int i = 0; i < m_buttonsSets. Length; ++i)
		{
			if (i == m_curButtonSet)
			{
				m_buttonsSets[i]. SetActive(true);
			}
			else
			{
				m_buttonsSets[i]. SetActive(false);
			}
		}
	}
}
