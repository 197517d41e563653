/*
 * One card: its rank and suit, whether it lies face up, and where it lies.
 */


public class cCard
{
	public cEnums.eCARD m_card;
	public cEnums.eSUIT m_suit;
	
	public bool isOpen = false;
	
	public int m_indexInRoot = 0;
	public cCardRoots m_root;
	
	
	public cCard(cEnums.eCARD card, cEnums.eSUIT suit)
	{
		m_card = card;
		m_suit = suit;
	}
}
