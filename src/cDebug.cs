/*
 * Debug switches.
 */


public class cDebug
{
	public static bool m_isShuffleDeck = true;
}
