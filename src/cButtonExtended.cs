/*
 * A menu button; the main menu resets the count of blur activations when it starts.
 */
using UnityEngine;


public class cButtonExtended : MonoBehaviour
{
	public static int m_numTimesBlurActivated = 0;
}
