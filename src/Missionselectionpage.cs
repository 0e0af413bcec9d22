using UnityEngine;

public class Missionselectionpage : MonoBehaviour
{
	// The level chosen by the player, 1-based.
	public static int Levelselectedbyuser = 1;
}
