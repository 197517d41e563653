/*
 * A pile of cards on the table: a stock, the hand, a foundation, a tableau or a free cell.
 */
using UnityEngine;
using System.Collections.Generic;


public class cCardRoots
{
	public cEnums.eROOT_TYPE m_rootType;
	public Vector3 m_pos;
	public List<cCard> m_cards = new List<cCard>();
	public int m_rootIndex = 0;
	
	public int m_numOpenCardsOnTableau = 0;
	public int m_numCloseCardsOnTableau = 0;
	
	/// <summary>
	/// Indexes of the tableaus that lock this one while any of them holds cards.
	/// </summary>
	public List<int> m_tableauLockedBy = new List<int>();
	
	
	public void addCard(cCard card)
	{
		card. m_root = this;
		card. m_indexInRoot = m_cards. Count;
		m_cards. Add(card);
	}
}
