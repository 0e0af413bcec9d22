/*
 * Holds the level's shared progress in statics and the scene's fail and complete labels. Start
 * pauses the game and hands over to BikeUpgrade's StartGame for the countdown. A fail sent to
 * NotifyLevelFail stops the music and bike sounds, counts the fail, writes the cash into the
 * fourth fail label and opens the fail page.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour
{
	public static GameController Instance;

	// Vector3.one means no savepoint.
	public static Vector3 savepoint = Vector3.one;
	public static int starsCollected;
	public static int totalFails;
	public static bool isLevelCompleted;

	public Text[] Levelfailtexts;
	public Text[] Levelcompletetexts;
	public LevelFail_BikeMaster levelFailScriptRef;

	void Awake()
	{
		Instance = this;
	}

	void Start()
	{
		// The bike waits for the countdown that StartGame runs.
		BikeUpgrade.IsGamePaused = true;
		BikeUpgrade.Instance.StartGame();
	}

	public void ShowLevelFialPage()
	{
		totalFails++;
		Levelfailtexts[3].text = "" + Upgradepage.CheckCash();
		levelFailScriptRef.Open();
	}

	public static void NotifyLevelFail()
	{
		// A fail that arrives after the level is completed changes nothing.
		if (isLevelCompleted)
			return;
		if (SoundManager.obj)
		{
			SoundManager.obj.stopBikeSound();
			SoundManager.obj.StopBgM();
		}
		Instance.ShowLevelFialPage();
	}

	public void ShowLoading()
	{
		loading.Instance.HandleActive(true);
	}
}
