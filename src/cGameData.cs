/*
 * Loads one solitaire variant's rules from an XML text asset and holds the resulting layout, suit
 * selection, deal settings and build rules for the game to query. The constructor first resets
 * fields to defaults through clearData, then loadRules overwrites whatever the XML supplies, so
 * elements the file omits keep those defaults. The move checks are thin wrappers that forward to
 * the foundation and tableau cBuildRules objects or to the cSpecialRules instance, which is given
 * a back reference to this object at the end of loading. createDeck builds the card list from the
 * suit flags and deck count and can shuffle it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

public class cGameData : MonoBehaviour
{
	public string m_gameName = string.Empty;
	public string m_modeName = string.Empty;
	public string m_helpDescText = string.Empty;
	public string m_helpText = string.Empty;
	
	/// <summary>
	/// Number of full 52-card decks; each included suit adds 13 cards per deck, both to m_numCards
	/// and to the pile createDeck returns.
	/// </summary>
	public int m_numDesks = 1;
	public int m_numCards;	// numCards < 52 if not all suits
	/// <summary>
	/// Read from the dealNumber element; stays 1 when the file has none.
	/// </summary>
	public int m_numDealCards = 1;
	public int m_dealType = 0;
	/// <summary>
	/// Read from the redealNumber element; the default of 1000 applies when the file has no such
	/// element.
	/// </summary>
	public int m_numRedeals = 1000;
	
	// what suits in game
	public bool m_isHearts = false;
	/// <summary>
	/// All four suit flags start false and only the suitsInGame element sets them; they decide both
	/// m_numCards and which suits createDeck emits.
	/// </summary>
	public bool m_isSpades = false;
	public bool m_isDiamonds = false;
	public bool m_isClubs = false;
	
	/// <summary>
	/// Both flags are read as booleans from elements of the same names, so their text must be
	/// "true" or "false" or Boolean.Parse throws.
	/// </summary>
	public bool m_isHideDeskAfterDeal = false;
	public bool m_isAutoMoveCardsToFoundation = false;
	
	/// <summary>
	/// Stock piles; their positions come from deskPos and deskPos2, converted from grid units by
	/// cGlobal.gridToReal at parse time.
	/// </summary>
	public cCardRoots m_deck;
	public cCardRoots m_deck2;
	/// <summary>
	/// Each list is rebuilt by its XML section, and each root's m_rootIndex equals its position in
	/// its list.
	/// </summary>
	public List<cCardRoots> m_foundations;
	public List<cCardRoots> m_tableaus;
	public List<cCardRoots> m_freecells;
	
	/// <summary>
	/// Set from the optional hide attribute on the tableaus element.
	/// </summary>
	public bool m_isHideTableau = false;
	public cCardRoots m_cardsInHand;
	/// <summary>
	/// Offset between stacked cards on a tableau; the Y default copies cGlobal.m_shiftByOpenCards,
	/// and both values are replaced when the tableaus element has a cards-shift attribute.
	/// </summary>
	public float m_shiftCardsOnTableauByX = 0.0f;
	public float m_shiftCardsOnTableauByY = cGlobal.m_shiftByOpenCards;
	
	/// <summary>
	/// Starts empty after clearData; here it is only searched, by reference, in
	/// isInPyramidlikePool.
	/// </summary>
	public List<cCard> m_pyramidlikePool;
	
	/// <summary>
	/// Fresh empty objects after clearData; each is replaced whole when its build rules element is
	/// parsed.
	/// </summary>
	public cBuildRules m_foundationsRules;
	public cBuildRules m_tableausRules;	
	
	/// <summary>
	/// Starts as the NONE kind and is replaced by the kind named in the specialRules element.
	/// </summary>
	public cSpecialRules m_specialRules;
	
	
	
	/// <summary>
	/// clearData must run first: it allocates the roots and rule objects that loadRules then fills,
	/// so loading first would write into unallocated fields.
	/// </summary>
	public cGameData(string filename)
	{
		clearData();
		loadRules(filename);
	}
	
	
	/// <summary>
	/// Passes the special rules' int result through unchanged; its meaning is defined by
	/// cSpecialRules.
	/// </summary>
	public int isNoMoreMoves()
	{
		return m_specialRules. isHavePossibleMoves();
	}
	
	
	public bool checkForVictory()
	{
		return m_specialRules. checkForVictory();
	}

	
	public bool isCanAddThatCardsToFoundation(List<cCard> cards, cCardRoots foundation)
	{
		return m_foundationsRules. checkBuildOnFoundationRules(foundation, cards);
	}
	
	
	public bool isCanAddThatCardsToTableau(List<cCard> cards, cCardRoots tableau, cEnums.eSPECIAL_RULES solitaireType)
	{		
		return m_tableausRules. checkBuildOnTableauRules(tableau, cards, solitaireType);
	}
	
	
	/// <summary>
	/// The run length must lie within the tableau rules' inclusive min..max before the card-level
	/// check runs; these bounds always come from m_tableausRules, whatever rules object is passed
	/// in.
	/// </summary>
	public bool isCanTakeThatCardsFromTableau(cCard card, cBuildRules rules, int numCardsInSeq)
	{
		if ( numCardsInSeq < m_tableausRules. m_minCardsToMove || 
			 numCardsInSeq > m_tableausRules. m_maxCardsToMove)
		{
			return false;
		}
	
		return m_tableausRules. checkTakeFromTableauRules(card, rules);
	}
	
	
	public bool isCanTakeCardFromTableau(cCard card, cCardRoots root, cBuildRules rules)
	{
		// A face-down card can never be picked up, whatever its position.
		if ( ! card. isOpen)
		{
			return false;
		}
		
		// The card moves together with every card above it: with 10 cards in the root and this
		// card at index 7, the run is 10 - 7 = 3 cards.
		int numCardsInSeq = root. m_cards. Count - card. m_indexInRoot;
		return isCanTakeThatCardsFromTableau(card, rules, numCardsInSeq);
	}

	
	/// <summary>
	/// Restores defaults and allocates fresh empty roots, lists and rule objects. The stock and
	/// hand roots get their root types only here, because the XML never sets them.
	/// </summary>
	void clearData()
	{
		m_gameName = "NONAME GAME";
		m_modeName = "NONAME GAME MODE";
		m_helpText = string.Empty;
		
		m_numDesks = 1;
		m_numDealCards = 1;
		m_numRedeals = 1000;
		m_dealType = 0;
		
		m_isHearts = false;
		m_isSpades = false;
		m_isDiamonds = false;
		m_isClubs = false;
		
		m_isHideTableau = false;
		
		m_deck = new cCardRoots();
		m_deck. m_rootType = cEnums.eROOT_TYPE. DESK;		
		m_deck2 = new cCardRoots();
		m_deck2. m_rootType = cEnums.eROOT_TYPE. DESK2;
		m_cardsInHand = new cCardRoots();
		m_cardsInHand. m_rootType = cEnums.eROOT_TYPE. HAND;		
		m_foundations = new List<cCardRoots>();
		m_tableaus = new List<cCardRoots>();
		m_freecells = new List<cCardRoots>();
		
		m_foundationsRules = new cBuildRules();
		m_tableausRules = new cBuildRules();
		m_pyramidlikePool = new List<cCard>();
		
		m_specialRules = cSpecialRules. create(cEnums.eSPECIAL_RULES. NONE);
		
		m_isHideDeskAfterDeal = false;
		m_isAutoMoveCardsToFoundation = false;
		
		m_shiftCardsOnTableauByX = 0.0f;
		m_shiftCardsOnTableauByY = cGlobal.m_shiftByOpenCards;
	}

	
	/// <summary>
	/// Compares references, so only the same cCard instance counts as a match, not an equal card;
	/// the search is linear in the pool size.
	/// </summary>
	public bool isInPyramidlikePool(cCard card)
	{
		foreach (cCard poolCard in m_pyramidlikePool)
		{
			if (poolCard == card)
			{
				return true;
			}
		}
		
		return false;
	}
	
	
	/// <summary>
	/// Loads rules/&lt;filename&gt; through Resources.Load, walks the direct children of the first
	/// rules element and dispatches on each element name; names not listed are ignored. A missing
	/// required attribute or a malformed number throws and stops loading partway.
	/// </summary>
	void loadRules(string filename)
	{
		// The suitsInGame handler only ever sets flags to true, so they are cleared here first;
		// several suitsInGame elements would add their suits together.
		m_isHearts = false;
		m_isSpades = false;
		m_isDiamonds = false;
		m_isClubs = false;
		
		TextAsset asset = Resources. Load("rules/" + filename) as TextAsset;
		string text = asset. text;
				
		XmlDocument xml = new XmlDocument();			
		xml. LoadXml(text);
		
		// Gathers a readable summary of the parsed values, written to the log once after the loop.
		string debugInfo = string.Empty;
		
		XmlNodeList xmlNodes = xml. GetElementsByTagName("rules");
		// Only the first rules element is read; any later ones are ignored.
		for (int i = 0; i < xmlNodes[0]. ChildNodes. Count; ++i)
		{
			XmlNode node = xmlNodes[0]. ChildNodes[i];
			// XML comments are child nodes as well, so they are skipped before the name checks.
			if (node. NodeType == XmlNodeType. Comment)
			{
				continue;
			}
			else if (node. Name == "gameName")
			{
				string val = node. InnerText;
				m_gameName = val;
				
				debugInfo += "gameName = " + val + "\n";
			}
			else if (node. Name == "modeName")
			{
				string val = node. InnerText;
				m_modeName = val;
				
				debugInfo += "modeName = " + val + "\n";
				}
			else if (node. Name == "desc")
			{
				m_helpDescText = node. InnerText;
				// Line breaks and tabs from the source text are dropped and the [br] marker
				// becomes a real newline, so the XML can be indented freely: "Build
				// down.[br]\n\tKings only" becomes "Build down.\nKings only".
				m_helpDescText = m_helpDescText. Replace("\n", string.Empty);
				m_helpDescText = m_helpDescText. Replace("\t", string.Empty);
				m_helpDescText = m_helpDescText. Replace("[br]", "\n");
			}
			else if (node. Name == "help")
			{
				m_helpText = node. InnerText;
				m_helpText = m_helpText. Replace("\n", string.Empty);
				m_helpText = m_helpText. Replace("\t", string.Empty);
				m_helpText = m_helpText. Replace("[br]", "\n");				
			}
			else if (node. Name == "specialRules")
			{
				// The type attribute must match an eSPECIAL_RULES member name exactly, or
				// Enum.Parse throws.
				cEnums.eSPECIAL_RULES type = (cEnums.eSPECIAL_RULES) System.Enum.Parse(typeof(cEnums.eSPECIAL_RULES), node. Attributes. GetNamedItem("type"). InnerText);
				
				cSpecialRules specialRules = cSpecialRules. create(type);
				
				float shiftX = 0.0f;
				float shiftY = 0.0f;
				
				// Both grid shift attributes are optional, and an absent one leaves its shift at
				// 0.
				string attrname = "gridShiftX";
				if (node. Attributes. GetNamedItem(attrname) != null)
				{
					shiftX = System.Single.Parse(node. Attributes. GetNamedItem(attrname). InnerText, CultureInfo. InvariantCulture);
				}
				
				attrname = "gridShiftY";
				if (node. Attributes. GetNamedItem(attrname) != null)
				{
					shiftY = System.Single.Parse(node. Attributes. GetNamedItem(attrname). InnerText, CultureInfo. InvariantCulture);
				}
				
				// This shift is global and is read by every later gridToRealX call, so
				// specialRules must come before the position elements to move them. It also
				// remains in effect for later loads until another specialRules element sets it.
				cGlobal. setGridSpecialShift(shiftX, shiftY);
					
				m_specialRules = specialRules;
			}
			else if (node. Name == "numDesks")
			{
				int val = System.Int32.Parse(node. InnerText);
				m_numDesks = val;
				
				debugInfo += "numDesks = " + val + "\n";
			}
			else if (node. Name == "dealNumber")
			{
				int val = System.Int32.Parse(node. InnerText);
				m_numDealCards = val;
				
				debugInfo += "dealNumber = " + val + "\n";				
			}
			else if (node. Name == "redealNumber")
			{
				int val = System.Int32.Parse(node. InnerText);
				m_numRedeals = val;
				
				debugInfo += "redealNumber = " + val + "\n";								
			}
			else if (node. Name == "dealType")
			{
				int val = System.Int32.Parse(node. InnerText);
				m_dealType = val;
				
				debugInfo += "dealType = " + val + "\n";
			}
			else if (node. Name == "hideDeskAfterDeal")
			{
				m_isHideDeskAfterDeal = System.Boolean.Parse(node. InnerText);
				
				debugInfo += "hideDeskAfterDeal = " + m_isHideDeskAfterDeal + "\n";
			}
			else if (node. Name == "autoMoveCardsToFoundation")
			{
				m_isAutoMoveCardsToFoundation = System.Boolean.Parse(node. InnerText);
				
				debugInfo += "autoMoveCardsToFoundation = " + m_isAutoMoveCardsToFoundation + "\n";
			}
			else if (node. Name == "suitsInGame")
			{
				string val = node. InnerText;
				
				debugInfo += "suitsInGame = " + val + ": ";
				
				// Only these seven values are recognised; any other text leaves all four flags
				// false, and m_numCards then comes out as 0.
				if (val == "all")
				{
					m_isHearts = true;
					m_isSpades = true;
					m_isDiamonds = true;
					m_isClubs = true;
				}
				else if (val == "hearts")
				{
					m_isHearts = true;
				}
				else if (val == "spades")
				{
					m_isSpades = true;
				}
				else if (val == "diamonds")
				{
					m_isDiamonds = true;
				}
				else if (val == "clubs")
				{
					m_isClubs = true;
				}
				else if (val == "red")
				{
					m_isHearts = true;
					m_isDiamonds = true;
				}
				else if (val == "black")
				{
					m_isSpades = true;
					m_isClubs = true;
				}
				
				debugInfo += "hearts = " + m_isHearts + " spades = " + m_isSpades + " diamonds = " + m_isDiamonds + " clubs = " + m_isClubs + "\n";
			}
			else if (node. Name == "deskPos")
			{
				// mx and my are grid units; with no special shift, mx 1 and my 0 give a position
				// of (-490, 0, 0).
				float mx = System.Single.Parse(node. Attributes. GetNamedItem("mx"). InnerText, CultureInfo. InvariantCulture);
				float my = System.Single.Parse(node. Attributes. GetNamedItem("my"). InnerText, CultureInfo. InvariantCulture);
				
				debugInfo += "deskPos = " + mx + ", " + my + "\n";
				
				m_deck. m_pos = cGlobal. gridToReal(mx, my);
			}
			else if (node. Name == "deskPos2")
			{
				float mx = System.Single.Parse(node. Attributes. GetNamedItem("mx"). InnerText, CultureInfo. InvariantCulture);
				float my = System.Single.Parse(node. Attributes. GetNamedItem("my"). InnerText, CultureInfo. InvariantCulture);
				
				debugInfo += "deskPos2 = " + mx + ", " + my + "\n";
				
				m_deck2. m_pos = cGlobal. gridToReal(mx, my);
			}
			else if (node. Name == "fundations")
			{
				// Each child of the fundations element becomes one foundation root, in document
				// order; a repeated element replaces the earlier list.
				m_foundations = new List<cCardRoots>();
				
				for (int j = 0; j < node. ChildNodes. Count; ++j)
				{
					XmlNode slot = node. ChildNodes[j];
					// Comments inside a section are skipped, as at the top level.
					if (slot. NodeType == XmlNodeType. Comment)
					{
						continue;
					}
					
					float mx = System.Single.Parse(slot. Attributes. GetNamedItem("mx"). InnerText, CultureInfo. InvariantCulture);
					float my = System.Single.Parse(slot. Attributes. GetNamedItem("my"). InnerText, CultureInfo. InvariantCulture);
					
					debugInfo += "foundation = " + mx + ", " + my + "\n";
					
					Vector3 pos = cGlobal. gridToReal(mx, my);
					
					cCardRoots foundation = new cCardRoots();
					foundation. m_rootType = cEnums.eROOT_TYPE. FOUNDATION;
					foundation. m_pos = pos;
					foundation. m_cards = new List<cCard>();
					
					// The index is taken before Add, so foundations are numbered 0, 1, 2 and so on
					// in document order.
					foundation.m_rootIndex = m_foundations.Count;
					
					m_foundations. Add(foundation);
				}
			}
			else if (node. Name == "tableaus")
			{
				m_tableaus = new List<cCardRoots>();
				
				XmlNode attr_hide = node.Attributes. GetNamedItem("hide");
				if (attr_hide != null)
				{
					m_isHideTableau = System.Boolean. Parse(attr_hide.InnerText);
				}

				XmlNode attr_cards_shift = node.Attributes. GetNamedItem("cards-shift");
				if (attr_cards_shift != null)
				{
					// cards-shift is given as "x,y": "0,30" sets the X shift to 0 and the Y shift
					// to 30. Both parts are required, or the index or the parse throws.
					string[] shifts = attr_cards_shift.InnerText.Split( new char[] {','} );
					m_shiftCardsOnTableauByX = System.Single. Parse(shifts[0], CultureInfo. InvariantCulture);
					m_shiftCardsOnTableauByY = System.Single. Parse(shifts[1], CultureInfo. InvariantCulture);
				}
				
				for (int j = 0; j < node. ChildNodes. Count; ++j)
				{
					XmlNode slot = node. ChildNodes[j];
					if (slot. NodeType == XmlNodeType. Comment)
					{
						continue;
					}
					
					float mx = System.Single.Parse(slot. Attributes. GetNamedItem("mx"). InnerText, CultureInfo. InvariantCulture);
					float my = System.Single.Parse(slot. Attributes. GetNamedItem("my"). InnerText, CultureInfo. InvariantCulture);
					
					// Both start-count attributes are required on every tableau slot.
					int numClose = int.Parse(slot. Attributes. GetNamedItem("numCloseCardsAtStart"). InnerText);
					int numOpen = int.Parse(slot. Attributes. GetNamedItem("numOpenCardsAtStart"). InnerText);
					
					debugInfo += "tableau: pos (" + mx + ", " + my + ") closeNum = " + numClose + " openNum = " + numOpen + "\n";
					
					Vector3 pos = cGlobal. gridToReal(mx, my);					
					
					cCardRoots tableau = new cCardRoots();
					tableau. m_rootType = cEnums.eROOT_TYPE. TABLEAU;
					tableau. m_pos = pos;
					tableau. m_cards = new List<cCard>();
					tableau. m_numOpenCardsOnTableau = numOpen;
					tableau. m_numCloseCardsOnTableau = numClose;
					
					tableau.m_rootIndex = m_tableaus.Count;
					
					// lockedBy is a comma-separated list of integers: "3,4" adds 3 and then 4 to
					// this tableau's m_tableauLockedBy list.
					if (slot.Attributes. GetNamedItem("lockedBy") != null)
					{
						string[] indexes = slot.Attributes. GetNamedItem("lockedBy"). InnerText.Split( new char[] {','} );
						foreach (string index in indexes)
						{
							tableau. m_tableauLockedBy.Add(int.Parse(index));
						}
					}
					
					m_tableaus. Add(tableau);
				}
			}
			else if (node. Name == "freecells")
			{
				m_freecells = new List<cCardRoots>();
				
				for (int j = 0; j < node. ChildNodes. Count; ++j)
				{
					XmlNode slot = node. ChildNodes[j];
					if (slot. NodeType == XmlNodeType. Comment)
					{
						continue;
					}
					
					// Unlike the other sections, free cell coordinates are parsed as int, so a
					// value such as "1.5" throws here.
					int mx = int.Parse(slot. Attributes. GetNamedItem("mx"). InnerText);
					int my = int.Parse(slot. Attributes. GetNamedItem("my"). InnerText);
					
					Vector3 pos = cGlobal. gridToReal(mx, my);					
					
					cCardRoots freecell = new cCardRoots();
					freecell. m_rootType = cEnums.eROOT_TYPE. FREE_CELL;
					freecell. m_pos = pos;
					freecell. m_cards = new List<cCard>();
					// Free cells receive no cards at the start.
					freecell. m_numOpenCardsOnTableau = 0;
					freecell. m_numCloseCardsOnTableau = 0;
										
					freecell.m_rootIndex = m_freecells.Count;
					
					m_freecells. Add(freecell);
				}
			}
			else if (node. Name == "buildOnFoundationsRules")
			{
				// All five attributes are required; min and max become the inclusive bounds on how
				// many cards move together.
				cEnums.eCARD baseCard = (cEnums.eCARD) System.Enum.Parse(typeof(cEnums.eCARD), node. Attributes. GetNamedItem("baseCard"). InnerText);
				int min = int.Parse(node. Attributes. GetNamedItem("min"). InnerText);
				int max = int.Parse(node. Attributes. GetNamedItem("max"). InnerText);
				cEnums.eBUILD_ORDER order = (cEnums.eBUILD_ORDER) System.Enum.Parse(typeof(cEnums.eBUILD_ORDER), node. Attributes. GetNamedItem("order"). InnerText);
				cEnums.eSUIT_ORDER suit = (cEnums.eSUIT_ORDER) System.Enum.Parse(typeof(cEnums.eSUIT_ORDER), node. Attributes. GetNamedItem("suit"). InnerText);
				
				debugInfo += "build on foundations: baseCard = " + baseCard + " min = " + min + " max = " + max + " order = " + order + " suit = " + suit + "\n";
				
				m_foundationsRules = new cBuildRules();
				
				m_foundationsRules. m_buildOrder = order;
				m_foundationsRules. m_suitOrder = suit;
				m_foundationsRules. m_baseCard = baseCard;
				m_foundationsRules. m_minCardsToMove = min;
				m_foundationsRules. m_maxCardsToMove = max;
			}
			else if (node. Name == "buildOnTableauRules")
			{
				cEnums.eCARD baseCard = (cEnums.eCARD) System.Enum.Parse(typeof(cEnums.eCARD), node. Attributes. GetNamedItem("baseCard"). InnerText);
				int min = int.Parse(node. Attributes. GetNamedItem("min"). InnerText);
				int max = int.Parse(node. Attributes. GetNamedItem("max"). InnerText);
				cEnums.eBUILD_ORDER order = (cEnums.eBUILD_ORDER) System.Enum.Parse(typeof(cEnums.eBUILD_ORDER), node. Attributes. GetNamedItem("order"). InnerText);
				cEnums.eSUIT_ORDER suit = (cEnums.eSUIT_ORDER) System.Enum.Parse(typeof(cEnums.eSUIT_ORDER), node. Attributes. GetNamedItem("suit"). InnerText);
				// needCheck is required, while fillFreeTableauRules and takeRules are optional and
				// default to the BASE_CARD and TABLEAU members.
				bool needCheck = System.Boolean. Parse(node. Attributes. GetNamedItem("needCheck"). InnerText);
				
				cEnums.eFILL_FREE_TABLEAU_RULES  fillFreeTableauRules = cEnums.eFILL_FREE_TABLEAU_RULES.eFILL_FREE_TABLEAU_RULES_BASE_CARD;
				if (node. Attributes. GetNamedItem("fillFreeTableauRules") != null)
				{
					fillFreeTableauRules = (cEnums.eFILL_FREE_TABLEAU_RULES) System.Enum.Parse(typeof(cEnums.eFILL_FREE_TABLEAU_RULES), node. Attributes. GetNamedItem("fillFreeTableauRules"). InnerText);
				}
				
				cEnums.eTAKE_RULES takeRules = cEnums.eTAKE_RULES.eTAKE_RULES_TABLEAU;
				if (node. Attributes. GetNamedItem("takeRules") != null)
				{
					takeRules = (cEnums.eTAKE_RULES) System.Enum.Parse(typeof(cEnums.eTAKE_RULES), node. Attributes. GetNamedItem("takeRules"). InnerText);
				}
				
				debugInfo += "build on tableau: baseCard = " + baseCard + " min = " + min + " max = " + max + " order = " + order + " suit = " + suit + " needCheck = " + needCheck + "\n";
				
				m_tableausRules = new cBuildRules();
				
				m_tableausRules. m_buildOrder = order;
				m_tableausRules. m_suitOrder = suit;
				m_tableausRules. m_baseCard = baseCard;
				m_tableausRules. m_minCardsToMove = min;
				m_tableausRules. m_maxCardsToMove = max;
				m_tableausRules. m_fillFreeTableauRules = fillFreeTableauRules;
				m_tableausRules. m_takeRules = takeRules;
				m_tableausRules. m_isNeedCheckOrderBeforeAddToTableau = needCheck;
			}
		}
		
		
		// Each deck gives 13 cards per included suit: with 2 decks and only spades and hearts, 104
		// - 26 - 26 = 52.
		int numCards = m_numDesks*52;
		
		if ( ! m_isClubs)
		{
			numCards -= 13 * m_numDesks;
		}
		
		if ( ! m_isDiamonds)
		{
			numCards -= 13 * m_numDesks;
		}

		if ( ! m_isHearts)
		{
			numCards -= 13 * m_numDesks;
		}
		
		if ( ! m_isSpades)
		{
			numCards -= 13 * m_numDesks;
		}
		        
		m_numCards = numCards;
		
		// This is set last, so the special rules see the fully loaded data through the back
		// reference.
		m_specialRules. m_gameData = this;
		
		Debug.Log(debugInfo);
	}

	
	/// <summary>
	/// Builds the cards deck by deck, then by suit index 0 to 3 (hearts, spades, diamonds, clubs,
	/// as the flag checks show), then by rank 1 to 13 cast to eCARD, skipping excluded suits.
	/// </summary>
	public List<cCard> createDeck()
	{
		List<cCard> pile = new List<cCard>();
		
		int size = 0;
		
		for (int i = 0; i < m_numDesks; ++i)
		{
			for (int j = 0; j < 4; ++j)
			{
			   if (j == 0 && ! m_isHearts)
			   {
					continue;
			   }
			   
			   if (j == 1 && ! m_isSpades)
			   {
					continue;
			   }
			   
			   if (j == 2 && ! m_isDiamonds)
			   {
					continue;
			   }
			   
			   if (j == 3 && ! m_isClubs)
			   {
					continue;
			   }
			   
			   for (int l = 1; l < 14; ++l)
			   {
					// This is only a diagnostic: it logs when the count goes past m_numCards, and
					// the card is still added.
					if (size > (m_numCards - 1))
					{
						Debug.Log("TOO MUCH CARDS!");
					}
					
					cCard card = new cCard((cEnums.eCARD)l, (cEnums.eSUIT)j);
					pile.Add(card);
					
					++size;
			    }
			}
		}
		
		// Shuffling depends on a debug switch; when it is off, the deck stays in build order. Each
		// step moves a randomly chosen card to the end, and the integer Range excludes its upper
		// bound, so 52 cards get 156 to 259 moves.
		if (cDebug. m_isShuffleDeck)
		{
			int numShuffle = Random.Range(m_numCards*3, m_numCards*5);
			for (int i = 0; i < numShuffle; ++i)
			{
				int index = Random.Range(0, m_numCards-1);
				cCard card = pile[index];
				pile.RemoveAt(index);
				pile.Add(card);
			}
		}
		
		return pile;
	}
}
