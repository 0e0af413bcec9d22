/*
 * Runs the level-complete panel. Open activates the panel and passes page type LC, the selected
 * level and the current cash to AdManager, and Close hides it and sets timeScale back to 1. Replay
 * reloads the current scene, while GoHome and NextLevel load the menu after resetting shared
 * GameController counters. Watchvideoreward grants 1000 cash after a successful reward video.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelComplte_BikeMaster : MonoBehaviour 
{
	public GameObject dailyChallangeObject;
	public Text textToShow;
	public Toggle canShare;

	private float slideDistance = 200f;
	private string[] BadgeNames = { "Good Job!", "Exciting Drive!", "You did it!" };

	void OnEnable()
	{
		float timeToHoldText = 0.2f;

		// Anim2 runs 0.2 seconds after the panel becomes active; Invoke uses scaled time.
		Invoke ("Anim2", timeToHoldText);
	}

	public void InviteFriends()
	{
	}
	void Anim2()
	{
	
	}
	
	public void Close()
	{
		gameObject.SetActive(false);
		// Play resumes at normal speed even if the panel was shown while time was scaled down.
		Time.timeScale = 1f;
	}
	public void RetryLevelEditor()
	{
		
		Close ();
		
	}
	
	
	public void Open()
	{
		gameObject.SetActive(true);

		if (AdManager.instance) {
			AdManager.instance.RunActions (AdManager.PageType.LC, Missionselectionpage.Levelselectedbyuser, Upgradepage.CheckCash ());
		}
	}
	
	public void Replay()
	{
		Close();
		// Close runs first, so timeScale is already 1 when the current scene reloads.
		Application.LoadLevel(Application.loadedLevel);
		GameController.Instance.ShowLoading();
	}
	
	public void GoHome()
	{
		loading.LoadTheLevel ("Menu");
		GameController.totalFails = 0;
		GameController.Instance.ShowLoading();
	}
	
	public void NextLevel()
	{
		// Sets menu start page 1 and clears stars, then reuses GoHome for the menu load.
		AllMenuController_BikeMaster.startwithPage = 1;
		GameController.starsCollected = 0;
		GoHome();
	}
	public void Shareit()
	{
	
	}
	public void Publish()
	{
		LevelParser.mee.saveToServer (false);
	}
	public void Watchvideoreward()
	{
		if (AdManager.instance) {
			AdManager.instance.ShowRewardVideoWithCallback (delegate(bool result) {
				// Cash is granted only when the ad reports true, and then slot 3 of both
				// result-text arrays shows the new total.
				if (result) {
					Upgradepage.Addcash (1000);
					if(GameController.Instance)
					{
						GameController.Instance.Levelfailtexts [3].text = ""+Upgradepage.CheckCash();
						GameController.Instance.Levelcompletetexts [3].text = ""+Upgradepage.CheckCash();
					}
				}
			});
		}
	}
}
