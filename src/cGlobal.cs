/*
 * Holds static settings shared by the whole process, together with the grid-to-scene mapping that
 * rule files use to place piles. init runs once, guarded by m_isInit: it selects the link for the
 * current project, can add an analytics object, loads saved settings, applies the game volume and
 * creates helper objects. shutdown reports play time when leaving from the Game scene and writes
 * the settings back. load always starts from defaults, so a missing or unreadable save file gives
 * default volumes, indices and best times.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;


public class cGlobal : MonoBehaviour
{
	public static cEnums.ePROJECT m_project = cEnums.ePROJECT.eSPIDER;
	
	public static bool m_isAnaliticOn = true;
	
	public static bool m_isMacVersion = false;
	public static string m_urlMacVersion = "http://www.vendor.example/stats/mac/lucky-spider-solitaire.html";

	/// <summary>
	/// Lets both the intro and the main menu call init while the helper objects are created only
	/// once.
	/// </summary>
	static bool m_isInit = false;

	public static string m_rulesFilename = "juvenile";

	public static float m_shiftByOpenCards = 25.0f;
	public static float m_shiftByCloseCards = 5.0f;

	/// <summary>
	/// Set by setGridSpecialShift from the current rule file; X is added in gridToRealX.
	/// </summary>
	static float m_gridSpecialShiftX = 0.0f;
	static float m_gridSpecialShiftY = 0.0f;
	
	public static Color m_canPickUpHighlight = Color.red;
	public static Color m_canDropHighlight = Color.green;

	public static float m_flyCardSpeed = 8.0f;

	/// <summary>
	/// Best finish time per rules name; every listed name starts at 1000000.
	/// </summary>
	public static Dictionary<string, float> m_bestTimes;

	public static int m_backgroundIndex = 1;
	public static int m_cardsBackIndex = 1;
	public static int m_cardsSetIndex = 1;
	public static float m_gameVolume = 1.0f;
	public static float m_musicVolume = 1.0f;


	public static void init()
	{
		if (m_isInit)
		{
			return;
		}
		
		m_isInit = true;

		if (m_project == cEnums.ePROJECT.eSPIDER)
		{
			m_urlMacVersion = "http://www.vendor.example/stats/mac/lucky-spider-solitaire.html";
		}
		else if (m_project == cEnums.ePROJECT.ePYRAMID)
		{
			m_urlMacVersion = "http://www.vendor.example/stats/mac/lucky-pyramid-solitaire.html";
		}

		if (m_isAnaliticOn)
		{
			GameObject uango = new GameObject();
			uango. name = "Unity Analytics";
			uango. AddComponent<UnityAnalyticsIntegration>();
		}

		load();

		// Applied after load, so the saved volume is the one that takes effect.
		AudioListener. volume = m_gameVolume;
		
		GameObject musicManager = Instantiate(Resources. Load("MusicManager") as GameObject) as GameObject;
		musicManager. name = "Music Manager";

		GameObject obj = new GameObject();
		obj. name = "ScreenshotMaker";
		obj. AddComponent<cScreenshotMaker>();
		
		obj = new GameObject();
		obj. name = "QuitListener";
		obj. AddComponent<cQuitListener>();
	}

	
	public static void shutdown()
	{
		if (m_isMacVersion)
		{
			Application. OpenURL(m_urlMacVersion);
		}
		
		// Play time is sent only when quitting from the Game scene.
		if (Application. loadedLevelName == "Game")
		{
			cGame. analyticSendTime();
		}

		save();
	}
	
	
	public static void setGridSpecialShift(float sx, float sy)
	{
		m_gridSpecialShiftX = sx;
		m_gridSpecialShiftY = sy;
	}
	
	
	/// <summary>
	/// Columns are 140 units apart, starting at -630: mx 4 gives -630 + 560 = -70, plus the special
	/// shift.
	/// </summary>
	public static float gridToRealX(float mx)
	{
		return -630.0f + mx * 140.0f + m_gridSpecialShiftX;
	}
	
	
	/// <summary>
	/// Rows run downward 200 units each: my 1.5 gives -300.
	/// </summary>
	public static float gridToRealY(float my)
	{
		return -my * 200.0f;
	}
	
	
	public static Vector3 gridToReal(float mx, float my)
	{
		return new Vector3(gridToRealX(mx), gridToRealY(my), 0.0f);
	}
	
	
	/// <summary>
	/// cardsSetIndex is reset to 0 here, although its field initializer is 1.
	/// </summary>
	static void setDefaultData()
	{
		float BEST_TIME = 1000000.0f;

		m_bestTimes = new Dictionary<string, float>();
		m_bestTimes. Add("spider-one-suit", BEST_TIME);
		m_bestTimes. Add("spider-two-suit", BEST_TIME);
		m_bestTimes. Add("spider-four-suit", BEST_TIME);
		m_bestTimes. Add("spiderette", BEST_TIME);
		m_bestTimes. Add("spiderette-double", BEST_TIME);
		m_bestTimes. Add("scorpion", BEST_TIME);
		m_bestTimes. Add("scorpion-double", BEST_TIME);
		m_bestTimes. Add("beetle", BEST_TIME);
		m_bestTimes. Add("scarab", BEST_TIME);
		m_bestTimes. Add("simple-simon", BEST_TIME);
		m_bestTimes. Add("will-othe-wisp", BEST_TIME);
		m_bestTimes. Add("full-moon", BEST_TIME);
		m_bestTimes. Add("spiders-cells", BEST_TIME);
		m_bestTimes. Add("galaxy", BEST_TIME);
		m_bestTimes. Add("yukon", BEST_TIME);
		m_bestTimes. Add("40-thieves", BEST_TIME);
		m_bestTimes. Add("pyramid", BEST_TIME);
		m_bestTimes. Add("pyramid-double", BEST_TIME);
		m_bestTimes. Add("block-fourteen", BEST_TIME);
		m_bestTimes. Add("eighteens", BEST_TIME);
		m_bestTimes. Add("fifteens", BEST_TIME);
		m_bestTimes. Add("fourteen-out", BEST_TIME);
		m_bestTimes. Add("haden", BEST_TIME);
		m_bestTimes. Add("thirteens", BEST_TIME);
		m_bestTimes. Add("tens", BEST_TIME);
		m_bestTimes. Add("peony", BEST_TIME);
		m_bestTimes. Add("number-fourteen", BEST_TIME);
		m_bestTimes. Add("juvenile", BEST_TIME);
		
		m_gameVolume = 1.0f;
		m_musicVolume = 0.5f;
		
		m_backgroundIndex = 1;
		m_cardsBackIndex = 1;
		m_cardsSetIndex = 0;
	}

		
	/// <summary>
	/// Writes the XML by hand to data.xml in the persistent data folder and replaces any earlier
	/// file; each best time becomes one best-time element with rules and time attributes, which
	/// load reads back.
	/// </summary>
	static void save()
	{
		string path = Application. persistentDataPath + "/data.xml";
		
		System.IO.StreamWriter sw = new System.IO.StreamWriter(path);
		sw. WriteLine("<?xml version='1.0' encoding='windows-1251' ?>");
		sw. WriteLine("<data>");
		
		sw. WriteLine("\t<gameVolume>" + m_gameVolume. ToString(CultureInfo. InvariantCulture) + "</gameVolume>");
		sw. WriteLine("\t<musicVolume>" + m_musicVolume. ToString(CultureInfo. InvariantCulture) + "</musicVolume>");
		
		sw. WriteLine("\t<backgroundIndex>" + m_backgroundIndex + "</backgroundIndex>");
		sw. WriteLine("\t<cardsBackIndex>" + m_cardsBackIndex + "</cardsBackIndex>");
		sw. WriteLine("\t<cardsSetIndex>" + m_cardsSetIndex + "</cardsSetIndex>");
		
		foreach (KeyValuePair<string, float> pair in m_bestTimes)
		{
			sw. WriteLine("\t<best-time rules='" + pair. Key + "' time='" + pair. Value. ToString(CultureInfo. InvariantCulture) + "' />");
		}
		
		sw. WriteLine("</data>");
		sw. Close();
		
		Debug. Log("save to " + path);
	}

	
	/// <summary>
	/// Defaults are set first and the file then overrides them; a missing file or text that fails
	/// to parse returns early with the defaults. A best-time name that is not already listed is
	/// added, because the indexer inserts new keys.
	/// </summary>
	static void load()
	{
		setDefaultData();
		
		string path = Application. persistentDataPath + "/data.xml";
		
		System.IO.StreamReader sr = null;
		
		try
		{
			sr = new System.IO.StreamReader(path);
		}
		catch
		{
			return;
		}

		string text = sr. ReadToEnd();
		sr. Close();
		
		XmlDocument xml = new XmlDocument();		

		try
		{
			xml. LoadXml(text);
		}
		catch
		{
			return;
		}
		
		XmlNodeList xmlNodes = xml. GetElementsByTagName("data");
		for (int i = 0; i < xmlNodes[0]. ChildNodes. Count; ++i)
		{
			XmlNode node = xmlNodes[0]. ChildNodes[i];
			
			// A value that fails to parse, or a best time without its attributes, keeps its default.
			try
			{
				if (node. Name == "gameVolume")
				{
					m_gameVolume = System.Single. Parse(node. InnerText, CultureInfo. InvariantCulture);
				}
				else if (node. Name == "musicVolume")
				{
					m_musicVolume = System.Single. Parse(node. InnerText, CultureInfo. InvariantCulture);
				}
				else if (node. Name == "backgroundIndex")
				{
					m_backgroundIndex = System.Int32. Parse(node. InnerText);
				}
				else if (node. Name == "cardsBackIndex")
				{
					m_cardsBackIndex = System.Int32. Parse(node. InnerText);
				}
				else if (node. Name == "cardsSetIndex")
				{
					m_cardsSetIndex = System.Int32. Parse(node. InnerText);
				}
				else if (node. Name == "best-time")
				{
					string rules = node. Attributes. GetNamedItem("rules"). InnerText;
					float time = System.Single. Parse(node. Attributes. GetNamedItem("time"). InnerText, CultureInfo. InvariantCulture);
					m_bestTimes[rules] = time;
				}
			}
			catch
			{
			}
		}
	}
	
	
	/// <summary>
	/// Returns a new array holding arraySize copies of content; a size of 0 gives an empty array.
	/// </summary>
	public static int[] createUniformArray(int arraySize, int content)
	{
		int[] arr = new int[arraySize];
		for (int i = 0; i < arr. Length; ++i)
		{
			arr[i] = content;
		}
		
		return arr;
	}
}
