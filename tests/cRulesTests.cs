/*
 * The rules questions on cGameData, asked of games loaded from the shipped rules files and dealt
 * by the program, with cards laid out for each case.
 */
using System.Collections.Generic;
using Xunit;
using static cEnums.eCARD;
using static cEnums.eSUIT;


/// <summary>
/// Each test asks cGameData's rules questions of a dealt game, with lay putting the given open
/// cards on a pile, or no cards to leave it empty.
/// </summary>
public class cRulesTests : cTestBase
{
	[Fact]
	public void takeNeedsAnOpenRunInOrderNoLongerThanTheRulesAllow()
	{
		cGameData juvenile = play("juvenile");
		cCardRoots tableau = juvenile. m_tableaus[0];
		// Right after the deal, the open top card may be taken but the closed card under it may
		// not.
		Assert. True(juvenile. isCanTakeCardFromTableau(tableau. m_cards[3], tableau, juvenile. m_tableausRules));
		Assert. False(juvenile. isCanTakeCardFromTableau(tableau. m_cards[0], tableau, juvenile. m_tableausRules));
		
		List<cCard> cards = lay(tableau, open(KING, SPADES), open(QUEEN, HEARTS), open(JACK, CLUBS));
		Assert. True(juvenile. isCanTakeCardFromTableau(cards[0], tableau, juvenile. m_tableausRules));
		cards = lay(tableau, open(KING, SPADES), open(JACK, HEARTS));
		// A jack does not follow a king going down: it needs rank 12 and has 11.
		Assert. False(juvenile. isCanTakeCardFromTableau(cards[0], tableau, juvenile. m_tableausRules));
		
		cGameData pyramid = play("pyramid");
		tableau = pyramid. m_tableaus[27];
		cards = lay(tableau, open(KING, SPADES), open(KING, HEARTS));
		Assert. True(pyramid. isCanTakeCardFromTableau(cards[1], tableau, pyramid. m_tableausRules));
		// Only the top card may be taken here, not the pair of kings under it.
		Assert. False(pyramid. isCanTakeCardFromTableau(cards[0], tableau, pyramid. m_tableausRules));
	}
	
	
	[Fact]
	public void addToTableauFollowsOrderFillRulesOrThePyramidPair()
	{
		cGameData juvenile = play("juvenile");
		cCardRoots tableau = juvenile. m_tableaus[0];
		lay(tableau, open(KING, SPADES));
		Assert. True(juvenile. isCanAddThatCardsToTableau(new List<cCard> { open(QUEEN, HEARTS) }, tableau, cEnums.eSPECIAL_RULES. NONE));
		Assert. False(juvenile. isCanAddThatCardsToTableau(new List<cCard> { open(JACK, HEARTS) }, tableau, cEnums.eSPECIAL_RULES. NONE));
		lay(tableau);
		// An empty juvenile tableau takes a five.
		Assert. True(juvenile. isCanAddThatCardsToTableau(new List<cCard> { open(FIVE, HEARTS) }, tableau, cEnums.eSPECIAL_RULES. NONE));
		lay(tableau, open(FIVE, SPADES));
		// These changes touch only this game's rules object.
		juvenile. m_tableausRules. m_buildOrder = cEnums.eBUILD_ORDER. UP;
		juvenile. m_tableausRules. m_suitOrder = cEnums.eSUIT_ORDER. ALTERNATE_COLOR;
		Assert. True(juvenile. isCanAddThatCardsToTableau(new List<cCard> { open(SIX, HEARTS) }, tableau, cEnums.eSPECIAL_RULES. NONE));
		// Six on five goes up by one, but clubs on spades are both black, so the alternate colour
		// rule refuses it; the four is refused by the order.
		Assert. False(juvenile. isCanAddThatCardsToTableau(new List<cCard> { open(SIX, CLUBS) }, tableau, cEnums.eSPECIAL_RULES. NONE));
		Assert. False(juvenile. isCanAddThatCardsToTableau(new List<cCard> { open(FOUR, HEARTS) }, tableau, cEnums.eSPECIAL_RULES. NONE));
		juvenile. m_tableausRules. m_isNeedCheckOrderBeforeAddToTableau = false;
		// With the order check off, checkBuildOnTableauRules accepts any card on a pile that holds
		// cards.
		Assert. True(juvenile. isCanAddThatCardsToTableau(new List<cCard> { open(FOUR, HEARTS) }, tableau, cEnums.eSPECIAL_RULES. NONE));
		
		cGameData pyramid = play("pyramid");
		tableau = pyramid. m_tableaus[27];
		lay(tableau);
		Assert. True(pyramid. isCanAddThatCardsToTableau(new List<cCard> { open(KING, HEARTS) }, tableau, cEnums.eSPECIAL_RULES. NONE));
		// An empty pyramid tableau takes the king but not the queen under the NONE rules.
		Assert. False(pyramid. isCanAddThatCardsToTableau(new List<cCard> { open(QUEEN, HEARTS) }, tableau, cEnums.eSPECIAL_RULES. NONE));
		// The PYRAMID pair needs a card on the pile, so the empty tableau refuses it.
		Assert. False(pyramid. isCanAddThatCardsToTableau(new List<cCard> { open(FIVE, HEARTS) }, tableau, cEnums.eSPECIAL_RULES. PYRAMID));
		lay(tableau, open(EIGHT, CLUBS));
		Assert. True(pyramid. isCanAddThatCardsToTableau(new List<cCard> { open(TWO, HEARTS) }, tableau, cEnums.eSPECIAL_RULES. NONE));
		// Five (5) and eight (8) make 13, the only sum the PYRAMID rule accepts; six and eight
		// make 14, and two cards are refused whatever their ranks.
		Assert. True(pyramid. isCanAddThatCardsToTableau(new List<cCard> { open(FIVE, HEARTS) }, tableau, cEnums.eSPECIAL_RULES. PYRAMID));
		Assert. False(pyramid. isCanAddThatCardsToTableau(new List<cCard> { open(SIX, HEARTS) }, tableau, cEnums.eSPECIAL_RULES. PYRAMID));
		Assert. False(pyramid. isCanAddThatCardsToTableau(new List<cCard> { open(FIVE, HEARTS), open(KING, HEARTS) }, tableau, cEnums.eSPECIAL_RULES. PYRAMID));
	}
	
	
	[Fact]
	public void foundationTakesAWholeSuitFromItsBaseCardOrAnyCardsByTheRulesCount()
	{
		cGameData juvenile = play("juvenile");
		List<cCard> suit = new List<cCard>();
		for (cEnums.eCARD card = KING; card >= ACE; --card)
		{
			suit. Add(open(card, SPADES));
		}
		
		// The whole suit, king down to ace, fits the empty foundation, but the twelve cards from
		// the queen do not.
		Assert. True(juvenile. isCanAddThatCardsToFoundation(suit, juvenile. m_foundations[0]));
		Assert. False(juvenile. isCanAddThatCardsToFoundation(suit. GetRange(1, 12), juvenile. m_foundations[0]));
		lay(juvenile. m_foundations[0], open(ACE, HEARTS));
		// An ace on the pile cannot take a king after it.
		Assert. False(juvenile. isCanAddThatCardsToFoundation(suit, juvenile. m_foundations[0]));
		suit[5] = open(EIGHT, HEARTS);
		// Index 5 is the eight; the ranks still run down, so only the hearts among the spades
		// refuse it.
		Assert. False(juvenile. isCanAddThatCardsToFoundation(suit, juvenile. m_foundations[1]));
		
		cGameData pyramid = play("pyramid");
		// A pyramid foundation takes two cards that do not follow each other by rank, but refuses
		// three.
		Assert. True(pyramid. isCanAddThatCardsToFoundation(new List<cCard> { open(FIVE, HEARTS), open(EIGHT, CLUBS) }, pyramid. m_foundations[0]));
		Assert. False(pyramid. isCanAddThatCardsToFoundation(suit. GetRange(0, 3), pyramid. m_foundations[0]));
	}
	
	
	[Fact]
	public void victoryComesWhenTheFoundationsHoldEveryCard()
	{
		cGameData juvenile = play("juvenile");
		Assert. False(juvenile. checkForVictory());
		
		List<cCard> cards = juvenile. createDeck();
		for (int i = 0; i < cards. Count - 1; ++i)
		{
			// i / 13 puts thirteen cards on each foundation, so card 50 goes to foundation 3 and
			// card 51 fills it.
			juvenile. m_foundations[i / 13]. addCard(cards[i]);
		}
		
		Assert. False(juvenile. checkForVictory());
		juvenile. m_foundations[3]. addCard(cards[51]);
		Assert. True(juvenile. checkForVictory());
	}
	
	
	[Fact]
	public void movesCountLeavesOutLockedTableausAndCountsTheStock()
	{
		cGameData juvenile = play("juvenile");
		lay(juvenile. m_deck);
		cEnums.eCARD[] ranks = { FIVE, TEN };
		for (int i = 0; i < 8; ++i)
		{
			// Fives of each suit on tableaus 0 to 3, tens on 4 to 7: no card is one rank under
			// another, so no tableau move is counted.
			lay(juvenile. m_tableaus[i], open(ranks[i / 4], (cEnums.eSUIT)(i % 4)));
		}
		
		Assert. Equal(0, juvenile. isNoMoreMoves());
		lay(juvenile. m_deck, open(ACE, HEARTS));
		// A stock that holds cards adds exactly one to the count.
		Assert. Equal(1, juvenile. isNoMoreMoves());
		
		cGameData pyramid = play("pyramid");
		lay(pyramid. m_deck);
		foreach (cCardRoots tableau in pyramid. m_tableaus)
		{
			lay(tableau);
		}
		
		lay(pyramid. m_tableaus[0], open(FIVE, HEARTS));
		lay(pyramid. m_tableaus[1], open(EIGHT, CLUBS));
		// A five and an eight make 13; with the stock and all other tableaus empty, exactly one
		// move is counted.
		Assert. Equal(1, pyramid. isNoMoreMoves());
	}
}
