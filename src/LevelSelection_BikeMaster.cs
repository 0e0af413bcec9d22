/*
 * Opens its page by activating its object.
 */
using UnityEngine;

public class LevelSelection_BikeMaster : MonoBehaviour
{
	// Same value as Missionselectionpage.Levelselectedbyuser.
	public static int SelectedLevel
	{
		get { return Missionselectionpage.Levelselectedbyuser; }
	}

	public void Open()
	{
		gameObject.SetActive(true);
	}
}
