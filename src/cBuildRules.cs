/*
 * One set of build rules, for the foundations or for the tableaus: the order and suit that a card
 * must follow to lie on another, the base card of an empty pile, how many cards move together,
 * and how an empty tableau is filled and which runs may be taken.
 */
using System.Collections.Generic;


public class cBuildRules
{
	public cEnums.eBUILD_ORDER m_buildOrder = cEnums.eBUILD_ORDER. DOWN;
	public cEnums.eSUIT_ORDER m_suitOrder = cEnums.eSUIT_ORDER. ANY;
	public cEnums.eCARD m_baseCard = cEnums.eCARD. KING;
	public int m_minCardsToMove = 1;
	public int m_maxCardsToMove = 1;
	public cEnums.eFILL_FREE_TABLEAU_RULES m_fillFreeTableauRules = cEnums.eFILL_FREE_TABLEAU_RULES. eFILL_FREE_TABLEAU_RULES_BASE_CARD;
	public cEnums.eTAKE_RULES m_takeRules = cEnums.eTAKE_RULES. eTAKE_RULES_TABLEAU;
	public bool m_isNeedCheckOrderBeforeAddToTableau = true;
	
	
	/// <summary>
	/// Whether card b may lie on card a: DOWN wants b one rank lower, UP one higher; SAME wants the
	/// same suit, ALTERNATE_COLOR the other colour.
	/// </summary>
	bool isFollows(cCard a, cCard b)
	{
		if (m_buildOrder == cEnums.eBUILD_ORDER. DOWN && b. m_card != a. m_card - 1)
		{
			return false;
		}
		
		if (m_buildOrder == cEnums.eBUILD_ORDER. UP && b. m_card != a. m_card + 1)
		{
			return false;
		}
		
		if (m_suitOrder == cEnums.eSUIT_ORDER. SAME && b. m_suit != a. m_suit)
		{
			return false;
		}
		
		if (m_suitOrder == cEnums.eSUIT_ORDER. ALTERNATE_COLOR && isRed(b) == isRed(a))
		{
			return false;
		}
		
		return true;
	}
	
	
	static bool isRed(cCard card)
	{
		return card. m_suit == cEnums.eSUIT. HEARTS || card. m_suit == cEnums.eSUIT. DIAMONDS;
	}
	
	
	static cCard topCard(cCardRoots root)
	{
		return root. m_cards[root. m_cards. Count - 1];
	}
	
	
	public bool checkBuildOnFoundationRules(cCardRoots root, List<cCard> cards)
	{
		if (cards. Count < m_minCardsToMove || cards. Count > m_maxCardsToMove)
		{
			return false;
		}
		
		if (root. m_cards. Count == 0)
		{
			if (m_buildOrder != cEnums.eBUILD_ORDER. ANY && cards[0]. m_card != m_baseCard)
			{
				return false;
			}
		}
		else if ( ! isFollows(topCard(root), cards[0]))
		{
			return false;
		}
		
		for (int i = 1; i < cards. Count; ++i)
		{
			if ( ! isFollows(cards[i - 1], cards[i]))
			{
				return false;
			}
		}
		
		return true;
	}
	
	
	public bool checkBuildOnTableauRules(cCardRoots root, List<cCard> cards, cEnums.eSPECIAL_RULES type)
	{
		if (type == cEnums.eSPECIAL_RULES. PYRAMID)
		{
			return cards. Count == 1 && root. m_cards. Count > 0 && (int)cards[0]. m_card + (int)topCard(root). m_card == 13;
		}
		
		if (root. m_cards. Count == 0)
		{
			return m_fillFreeTableauRules == cEnums.eFILL_FREE_TABLEAU_RULES. eFILL_FREE_TABLEAU_RULES_ANY || cards[0]. m_card == m_baseCard;
		}
		
		return ! m_isNeedCheckOrderBeforeAddToTableau || isFollows(topCard(root), cards[0]);
	}
	
	
	/// <summary>
	/// Whether the run from card to the top of its root may be taken: every card above card must
	/// follow the one under it by the given rules' order and suit.
	/// </summary>
	public bool checkTakeFromTableauRules(cCard card, cBuildRules rules)
	{
		if (m_takeRules == cEnums.eTAKE_RULES. eTAKE_RULES_ANY)
		{
			return true;
		}
		
		List<cCard> cards = card. m_root. m_cards;
		for (int i = card. m_indexInRoot + 1; i < cards. Count; ++i)
		{
			if ( ! rules. isFollows(cards[i - 1], cards[i]))
			{
				return false;
			}
		}
		
		return true;
	}
}
