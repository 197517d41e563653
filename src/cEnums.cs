/*
 * The enums shared by the rules, the card roots and the settings.
 */


public class cEnums
{
	// The order indexes cMainMenu.m_mainMenus.
	public enum ePROJECT { eSPIDER, ePYRAMID }
	
	public enum eROOT_TYPE { DESK, DESK2, HAND, FOUNDATION, TABLEAU, FREE_CELL }
	
	public enum eSPECIAL_RULES { NONE, PYRAMID }
	
	public enum eCARD { ACE = 1, TWO, THREE, FOUR, FIVE, SIX, SEVEN, EIGHT, NINE, TEN, JACK, QUEEN, KING }
	
	// Numbered as cGameData.createDeck builds them; hearts and diamonds are red.
	public enum eSUIT { HEARTS, SPADES, DIAMONDS, CLUBS }
	
	public enum eBUILD_ORDER { DOWN, UP, ANY }
	
	public enum eSUIT_ORDER { ANY, SAME, ALTERNATE_COLOR }
	
	public enum eFILL_FREE_TABLEAU_RULES { eFILL_FREE_TABLEAU_RULES_BASE_CARD, eFILL_FREE_TABLEAU_RULES_ANY }
	
	public enum eTAKE_RULES { eTAKE_RULES_TABLEAU, eTAKE_RULES_ANY }
}
