/*
 * The start: plays the Unity player's part and no more. It builds each level's objects in code,
 * starts the game named on the command line as a menu button would, prints the deal, and quits.
 */
using UnityEngine;


public static class cPlayer
{
	public static cMainMenu m_menu;
	public static cGame m_game;
	
	
	/// <summary>
	/// Registers the three levels with the host, each building the objects its scene holds.
	/// </summary>
	public static void addLevels()
	{
		Host. m_levels["Intro"] = () => new GameObject(). AddComponent<cIntro>();
		
		Host. m_levels["MainMenu"] = () =>
		{
			GameObject table = new GameObject();
			table. tag = "TableBackground";
			table. AddComponent<UISprite>();
			
			GameObject fade = new GameObject();
			fade. SetActive(false);
			
			cMainMenu menu = m_menu = new GameObject(). AddComponent<cMainMenu>();
			menu. m_fade = fade;
			menu. m_mainMenus = new GameObject[System.Enum. GetValues(typeof(cEnums.ePROJECT)). Length];
			for (int i = 0; i < menu. m_mainMenus. Length; ++i)
			{
				menu. m_mainMenus[i] = new GameObject();
			}
			
			menu. m_buttonsSets = new GameObject[] { new GameObject(), new GameObject() };
		};
		
		Host. m_levels["Game"] = () => m_game = new GameObject(). AddComponent<cGame>();
	}
	
	
	public static void Main(string[] args)
	{
		string rules = args. Length > 0 ? args[0] : "juvenile";
		
		addLevels();
		Host. m_afterFrame = () =>
		{
			if (Host. m_levelFrame != 1)
			{
				return;
			}
			
			if (Application. loadedLevelName == "MainMenu")
			{
				Debug. Log("table background " + GameObject. FindGameObjectWithTag("TableBackground"). GetComponent<UISprite>(). spriteName);
				m_menu. StartCoroutine("onStartGame", rules);
			}
			else if (Application. loadedLevelName == "Game")
			{
				cGameData data = m_game. m_gameData;
				Debug. Log(data. m_gameName + ": " + data. m_numCards + " cards");
				foreach (cCardRoots tableau in data. m_tableaus)
				{
					string text = "tableau " + tableau. m_rootIndex + ":";
					foreach (cCard card in tableau. m_cards)
					{
						text += " " + (card. isOpen ? "" : "?") + card. m_card + " " + card. m_suit;
					}
					
					Debug. Log(text);
				}
				
				Debug. Log("stock: " + data. m_deck. m_cards. Count + " cards");
				Debug. Log("possible moves: " + data. isNoMoreMoves() + ", won: " + data. checkForVictory());
				Application. Quit();
			}
		};
		
		Host. run("Intro");
	}
}
