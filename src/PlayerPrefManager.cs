/*
 * Names the saved-game keys and wraps PlayerPrefs for single ints, int arrays and coin spending.
 * The coins are Upgradepage's cash.
 */
using UnityEngine;

public class PlayerPrefManager
{
	public const string bikesUnlocked = "bikesUnlocked";
	public const string shirtsUnlocked = "shirtsUnlocked";
	public const string helmetsUnlocked = "helmetsUnlocked";
	public const string pantsUnlocked = "pantsUnlocked";
	public const string totalPacksUnlocked = "totalPacksUnlocked";
	public const string AllbikesDone = "AllbikesDone";
	public const string Editor_levelsplayed = "Editor_levelsplayed";
	public const string totalScore = "totalScore";
	public const string levelsUnlocked = "levelsUnlocked";

	public static int getIntVal(string key, int defaultVal)
	{
		return PlayerPrefs.GetInt(key, defaultVal);
	}

	public static void setIntVal(string key, int val)
	{
		PlayerPrefs.SetInt(key, val);
	}

	// Each entry is stored under its own key: key + index.
	public static int[] getIntArrayVal(string key, int defaultVal, int length)
	{
		// For key "bikesUnlocked" and length 3, this reads bikesUnlocked0, bikesUnlocked1 and
		// bikesUnlocked2. Each missing key gives defaultVal.
		int[] vals = new int[length];
		for (int i = 0; i < length; i++)
			vals[i] = PlayerPrefs.GetInt(key + i, defaultVal);
		return vals;
	}

	public static void setIntArrayVal(string key, int[] vals)
	{
		// No length is stored, so a reader must supply the length itself. Entries beyond
		// vals.Length keep their old values.
		for (int i = 0; i < vals.Length; i++)
			PlayerPrefs.SetInt(key + i, vals[i]);
	}

	public static bool CHECK_AND_DEDUCTCOINS(int price)
	{
		// A price equal to the cash passes and leaves 0. When the method returns false, nothing is
		// deducted.
		if (Upgradepage.CheckCash() < price)
			return false;
		Upgradepage.Addcash(-price);
		return true;
	}
}
