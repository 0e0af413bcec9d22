/*
 * Keeps the player's cash under the PlayerPrefs key TotalCash, which reads as 0 when unset;
 * Addcash with a negative amount spends it. Bikeindexvalue converts BikeUpgrade's 1-based bike to
 * a 0-based index, so bike 1 gives 0.
 */
using UnityEngine;

public class Upgradepage : MonoBehaviour
{
	const string cashKey = "TotalCash";

	// The bike chosen in the garage, 0-based.
	public static int Bikeindexvalue
	{
		get { return BikeUpgrade.current_bike - 1; }
	}

	public static int CheckCash()
	{
		return PlayerPrefs.GetInt(cashKey, 0);
	}

	public static void Addcash(int n)
	{
		PlayerPrefs.SetInt(cashKey, CheckCash() + n);
	}
}
