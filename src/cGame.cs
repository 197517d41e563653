/*
 * The Game level: loads the chosen rules, builds the deck and deals it, each tableau its closed
 * cards and then its open ones, the rest to the stock. analyticSendTime reports the time played.
 */
using UnityEngine;
using UnityEngine.Cloud.Analytics;
using System.Collections.Generic;


public class cGame : MonoBehaviour
{
	public cGameData m_gameData;
	
	static float m_startTime = 0.0f;
	
	
	void Start()
	{
		cGlobal.init();
		
		m_gameData = new cGameData(cGlobal. m_rulesFilename);
		
		List<cCard> pile = m_gameData. createDeck();
		int next = 0;
		foreach (cCardRoots tableau in m_gameData. m_tableaus)
		{
			for (int i = 0; i < tableau. m_numCloseCardsOnTableau + tableau. m_numOpenCardsOnTableau; ++i)
			{
				pile[next]. isOpen = i >= tableau. m_numCloseCardsOnTableau;
				tableau. addCard(pile[next]);
				++next;
			}
		}
		
		for (; next < pile. Count; ++next)
		{
			m_gameData. m_deck. addCard(pile[next]);
		}
		
		m_startTime = Time. time;
	}
	
	
	public static void analyticSendTime()
	{
		Dictionary<string, object> data = new Dictionary<string, object>();
		data. Add("rules", cGlobal. m_rulesFilename);
		data. Add("seconds", (int)(Time. time - m_startTime));
		UnityAnalytics. CustomEvent("playTime", data);
	}
}
