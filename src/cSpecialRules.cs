/*
 * The rules that differ by kind of solitaire: when the game is won and how many moves are left.
 * The kind comes from the specialRules element; m_gameData is the loaded game that is asked.
 */
using System.Collections.Generic;


public class cSpecialRules
{
	public cEnums.eSPECIAL_RULES m_type;
	public cGameData m_gameData;
	
	
	public static cSpecialRules create(cEnums.eSPECIAL_RULES type)
	{
		cSpecialRules rules = new cSpecialRules();
		rules. m_type = type;
		return rules;
	}
	
	
	public bool checkForVictory()
	{
		int numCards = 0;
		foreach (cCardRoots foundation in m_gameData. m_foundations)
		{
			numCards += foundation. m_cards. Count;
		}
		
		return numCards == m_gameData. m_numCards;
	}
	
	
	/// <summary>
	/// A tableau is locked while any tableau that its m_tableauLockedBy names still holds cards.
	/// </summary>
	bool isLocked(cCardRoots tableau)
	{
		foreach (int index in tableau. m_tableauLockedBy)
		{
			if (m_gameData. m_tableaus[index]. m_cards. Count > 0)
			{
				return true;
			}
		}
		
		return false;
	}
	
	
	/// <summary>
	/// Counts each run that may be taken from an unlocked tableau once for every other unlocked
	/// tableau and every foundation that takes it, and one more while the stock holds cards; 0
	/// means that no move is left.
	/// </summary>
	public int isHavePossibleMoves()
	{
		int numMoves = 0;
		
		foreach (cCardRoots source in m_gameData. m_tableaus)
		{
			if (isLocked(source))
			{
				continue;
			}
			
			foreach (cCard card in source. m_cards)
			{
				if ( ! m_gameData. isCanTakeCardFromTableau(card, source, m_gameData. m_tableausRules))
				{
					continue;
				}
				
				List<cCard> run = source. m_cards. GetRange(card. m_indexInRoot, source. m_cards. Count - card. m_indexInRoot);
				
				foreach (cCardRoots target in m_gameData. m_tableaus)
				{
					if (target != source && ! isLocked(target) && m_gameData. isCanAddThatCardsToTableau(run, target, m_type))
					{
						++numMoves;
					}
				}
				
				foreach (cCardRoots foundation in m_gameData. m_foundations)
				{
					if (m_gameData. isCanAddThatCardsToFoundation(run, foundation))
					{
						++numMoves;
					}
				}
			}
		}
		
		if (m_gameData. m_deck. m_cards. Count > 0)
		{
			++numMoves;
		}
		
		return numMoves;
	}
}
