/*
 * Ten unlock flags are read from PlayerPrefs once, when the class's statics are first used. A
 * missing key reads as 0, so only a stored 1 gives true, and a value saved later in the same run
 * is not reflected here.
 */
using System;
using UnityEngine;

// Each flag is read back from the PlayerPrefs key of its own name, where Simulator saves it.
[Serializable]
public class Achievement : MonoBehaviour
{
	[NonSerialized]
	public static bool UNL_LIEUTENANT = PlayerPrefs.GetInt("UNL_LIEUTENANT") == 1;

	[NonSerialized]
	public static bool UNL_COMMANDER = PlayerPrefs.GetInt("UNL_COMMANDER") == 1;

	[NonSerialized]
	public static bool UNL_CAPTAIN = PlayerPrefs.GetInt("UNL_CAPTAIN") == 1;

	[NonSerialized]
	public static bool UNL_V_ALMIRANT = PlayerPrefs.GetInt("UNL_V_ALMIRANT") == 1;

	[NonSerialized]
	public static bool UNL_ALMIRANT = PlayerPrefs.GetInt("UNL_ALMIRANT") == 1;

	[NonSerialized]
	public static bool UNL_GLORIOUS = PlayerPrefs.GetInt("UNL_GLORIOUS") == 1;

	[NonSerialized]
	public static bool UNL_MR_ACCURACY_1 = PlayerPrefs.GetInt("UNL_MR_ACCURACY_1") == 1;

	[NonSerialized]
	public static bool UNL_MR_ACCURACY_2 = PlayerPrefs.GetInt("UNL_MR_ACCURACY_2") == 1;

	[NonSerialized]
	public static bool UNL_SHIELD = PlayerPrefs.GetInt("UNL_SHIELD") == 1;

	[NonSerialized]
	public static bool UNL_COUNTER = PlayerPrefs.GetInt("UNL_COUNTER") == 1;
}
