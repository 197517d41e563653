/*
 * Each test starts a fresh process state: settings not yet initialised, an empty data folder of
 * its own, an unshuffled deck and the log captured.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]


public class cTestBase : System.IDisposable
{
	protected StringWriter m_log = new StringWriter();
	TextWriter m_console = System.Console. Out;
	
	
	public cTestBase()
	{
		restart();
		cGlobal. m_project = cEnums.ePROJECT. eSPIDER;
		cGlobal. m_isMacVersion = false;
		cDebug. m_isShuffleDeck = false;
		Host. m_objects. Clear();
		Application. persistentDataPath = Directory. CreateTempSubdirectory(). FullName;
		System.Console. SetOut(m_log);
	}
	
	
	/// <summary>
	/// Lets the next cGlobal.init run again, as a new start of the program would.
	/// </summary>
	protected static void restart()
	{
		typeof(cGlobal). GetField("m_isInit", System.Reflection.BindingFlags. Static | System.Reflection.BindingFlags. NonPublic). SetValue(null, false);
	}
	
	
	public void Dispose()
	{
		System.Console. SetOut(m_console);
		Directory. Delete(Application. persistentDataPath, true);
	}
	
	
	/// <summary>
	/// Runs the example as a user would, with the given rules, and returns the dealt game.
	/// </summary>
	protected static cGameData play(string rules)
	{
		cPlayer. Main(new string[] { rules });
		return cPlayer. m_game. m_gameData;
	}
	
	
	protected static cCard open(cEnums.eCARD card, cEnums.eSUIT suit)
	{
		cCard result = new cCard(card, suit);
		result. isOpen = true;
		return result;
	}
	
	
	/// <summary>
	/// Replaces the cards of a root with the given ones.
	/// </summary>
	protected static List<cCard> lay(cCardRoots root, params cCard[] cards)
	{
		root. m_cards. Clear();
		foreach (cCard card in cards)
		{
			root. addCard(card);
		}
		
		return root. m_cards;
	}
}
