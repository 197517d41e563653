/*
 * What the program does, run as the example runs it: start, settings, menu, deal, quit, screenshot
 * and the grid mapping.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;


public class cProgramTests : cTestBase
{
	[Fact]
	public void startGoesFromIntroThroughMenuToGameAndQuitSaves()
	{
		play("juvenile");
		
		string log = m_log. ToString();
		// IndexOf gives each line's first place in the log, so these two asserts need every line
		// present and in this order: the menu's background sprite, the loaded rules, the deal that
		// cPlayer prints, the playTime event, then the save at quit.
		int[] order = { log. IndexOf("level Intro"), log. IndexOf("level MainMenu"), log. IndexOf("table background Back1"), log. IndexOf("level Game"), log. IndexOf("gameName = Juvenile"), log. IndexOf("Juvenile: 52 cards"), log. IndexOf("analytics event playTime: rules = juvenile"), log. IndexOf("save to") };
		Assert. DoesNotContain(-1, order);
		Assert. Equal(order. Order(), order);
		Assert. True(File. Exists(Application. persistentDataPath + "/data.xml"));
	}
	
	
	[Fact]
	public void initReadsSavedSettingsAppliesVolumeAndAddsHelpers()
	{
		// The file sets volume 0.25, background 3 and one best time, for rules named custom.
		File. WriteAllText(Application. persistentDataPath + "/data.xml", "<?xml version='1.0' encoding='windows-1251' ?><data><gameVolume>0.25</gameVolume><backgroundIndex>3</backgroundIndex><best-time rules='custom' time='12' /></data>");
		
		cGlobal. init();
		
		Assert. Equal(0.25f, AudioListener. volume);
		Assert. Equal(3, cGlobal. m_backgroundIndex);
		Assert. Equal(12.0f, cGlobal. m_bestTimes["custom"]);
		// A rules name with no best-time element in the file still gets an entry, here 1000000.
		Assert. Equal(1000000.0f, cGlobal. m_bestTimes["juvenile"]);
		Assert. Equal(new string[] { "Unity Analytics", "Music Manager", "ScreenshotMaker", "QuitListener" }, Host. m_objects. Select(obj => obj. name));
	}
	
	
	[Fact]
	public void missingOrBrokenSettingsGiveDefaults()
	{
		// Setting 5 first shows that init itself sets the index; no settings file is written
		// before this call, and it gives 1.
		cGlobal. m_backgroundIndex = 5;
		cGlobal. init();
		Assert. Equal(1, cGlobal. m_backgroundIndex);
		Assert. Equal(0.5f, cGlobal. m_musicVolume);
		
		restart();
		// The XML is cut off before its closing tag, and the index again falls back to 1 rather
		// than the 4 in the file.
		File. WriteAllText(Application. persistentDataPath + "/data.xml", "<data><backgroundIndex>4</backgroundIndex>");
		cGlobal. m_backgroundIndex = 5;
		cGlobal. init();
		Assert. Equal(1, cGlobal. m_backgroundIndex);
		
		restart();
		// Clearing the scene shows that init creates QuitListener again on this run.
		Host. m_objects. Clear();
		// A volume that is not a number, and a best-time with no rules attribute, leave the volume
		// at 1.0, while the background index after them is still read as 4.
		File. WriteAllText(Application. persistentDataPath + "/data.xml", "<data><gameVolume>loud</gameVolume><best-time time='5' /><backgroundIndex>4</backgroundIndex></data>");
		cGlobal. init();
		Assert. Equal(1.0f, AudioListener. volume);
		Assert. Equal(4, cGlobal. m_backgroundIndex);
		Assert. Contains("QuitListener", Host. m_objects. Select(obj => obj. name));
	}
	
	
	[Fact]
	public void settingsSavedAtShutdownAreShownByTheNextStart()
	{
		cGlobal. init();
		cGlobal. m_backgroundIndex = 2;
		cGlobal. m_bestTimes["juvenile"] = 90.0f;
		cGlobal. m_isMacVersion = true;
		Application. loadedLevelName = "MainMenu";
		// From MainMenu with m_isMacVersion set, shutdown logs the Mac link through the OpenURL
		// stub and sends no playTime event.
		cGlobal. shutdown();
		Assert. Contains("open url " + cGlobal. m_urlMacVersion, m_log. ToString());
		Assert. DoesNotContain("analytics event", m_log. ToString());
		
		restart();
		play("juvenile");
		// Background index 2 shows as sprite Back2, just as the default 1 shows Back1 in the first
		// test.
		Assert. Contains("table background Back2", m_log. ToString());
		Assert. Equal(90.0f, cGlobal. m_bestTimes["juvenile"]);
	}
	
	
	[Fact]
	public void menuShowsTheProjectsMenuAndFirstButtonSetThenFadesIntoTheGame()
	{
		cGlobal. m_project = cEnums.ePROJECT. ePYRAMID;
		
		play("pyramid");
		
		// ePROJECT has two values, so m_mainMenus has two objects; only the one at ePYRAMID's
		// index, 1, is left active.
		Assert. Equal(new bool[] { false, true }, cPlayer. m_menu. m_mainMenus. Select(menu => menu. m_isActive));
		Assert. Equal(new bool[] { true, false }, cPlayer. m_menu. m_buttonsSets. Select(set => set. m_isActive));
		Assert. True(cPlayer. m_menu. m_fade. m_isActive);
		Assert. Equal("pyramid", cGlobal. m_rulesFilename);
		// Host time grows 0.02 a frame, so more than 100 frames ran before the run ended.
		Assert. True(Time. time > 2.0f);
	}
	
	
	[Fact]
	public void gameDealsClosedThenOpenCardsAndTheRestToTheStock()
	{
		cGameData data = play("juvenile");
		
		foreach (cCardRoots tableau in data. m_tableaus)
		{
			// Juvenile deals each tableau three closed cards and then one open card.
			Assert. Equal(new bool[] { false, false, false, true }, tableau. m_cards. Select(card => card. isOpen));
			Assert. All(tableau. m_cards, card => Assert. Same(tableau, card. m_root));
			Assert. Equal(new int[] { 0, 1, 2, 3 }, tableau. m_cards. Select(card => card. m_indexInRoot));
		}
		
		Assert. Equal(cEnums.eCARD. FOUR, data. m_tableaus[0]. m_cards[3]. m_card);
		// 52 cards less 8 tableaus of 4 leaves 20 for the stock.
		Assert. Equal(20, data. m_deck. m_cards. Count);
	}
	
	
	[Fact]
	public void quitFromTheGameSendsTheSecondsPlayedAndSaves()
	{
		cPlayer. addLevels();
		Host. m_afterFrame = () =>
		{
			if (Application. loadedLevelName == "MainMenu")
			{
				// Loads Game straight from the menu, with no button press and no fade.
				Application. LoadLevel("Game");
			}
			else if (Application. loadedLevelName == "Game" && Host. m_levelFrame == 126)
			{
				// Game's Start sets the start time in level frame 1, before that frame adds its
				// 0.02, so at frame 126 the host time is 126 × 0.02 = 2.52 seconds past it, which
				// the int cast makes 2.
				Application. Quit();
			}
		};
		
		Host. run("Intro");
		
		Assert. Contains("analytics event playTime: rules = juvenile seconds = 2", m_log. ToString());
		Assert. True(File. Exists(Application. persistentDataPath + "/data.xml"));
	}
	
	
	[Fact]
	public void screenshotKeyCapturesTheNextFreeNumber()
	{
		// The existing screenshot1 file makes the maker skip number 1.
		File. WriteAllText(Application. persistentDataPath + "/screenshot1.png", string.Empty);
		cPlayer. addLevels();
		Host. m_afterFrame = () =>
		{
			if (Application. loadedLevelName != "MainMenu")
			{
				return;
			}
			
			if (Host. m_levelFrame == 1)
			{
				// The host clears keys before calling m_afterFrame, so a key added here stays set
				// until the next frame's Update, where the maker sees it; that frame's
				// m_afterFrame then quits.
				Input. m_keysDown. Add(KeyCode. F12);
			}
			else
			{
				Application. Quit();
			}
		};
		
		Host. run("Intro");
		
		Assert. True(File. Exists(Application. persistentDataPath + "/screenshot2.png"));
	}
	
	
	[Fact]
	public void gridMappingFollowsTheRulesFilesShiftAndUniformArraysRepeat()
	{
		cGameData pyramid = new cGameData("pyramid");
		Assert. Equal(-140.0f, pyramid. m_tableaus[0]. m_pos. x);
		Assert. Equal(-210.0f, pyramid. m_tableaus[1]. m_pos. x);
		Assert. Equal(-100.0f, pyramid. m_tableaus[1]. m_pos. y);
		
		cGameData juvenile = new cGameData("juvenile");
		Assert. Equal(-630.0f, juvenile. m_deck. m_pos. x);
		
		string rules = System.AppContext. BaseDirectory + "Resources/rules/";
		// Puts an XML comment before each slot element; the counts below stay those of juvenile,
		// so comment nodes are not read as slots.
		File. WriteAllText(rules + "commented.xml", File. ReadAllText(rules + "juvenile.xml"). Replace("<slot ", "<!-- slot --><slot "));
		cGameData commented = new cGameData("commented");
		File. Delete(rules + "commented.xml");
		Assert. Equal(new int[] { 4, 8, 1 }, new int[] { commented. m_foundations. Count, commented. m_tableaus. Count, commented. m_freecells. Count });
		
		// Three copies of 7.
		Assert. Equal(new int[] { 7, 7, 7 }, cGlobal. createUniformArray(3, 7));
	}
}
