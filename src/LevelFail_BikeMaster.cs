/*
 * Runs the level-fail panel. Enabling it sets timeScale to 1, and Open also reports page type LF
 * with zero cash to AdManager. Replay and GoHome both load the menu and show the loading screen,
 * opening it at start page 1 or 0.
 */
using UnityEngine;
using UnityEngine.UI;


public class LevelFail_BikeMaster : MonoBehaviour 
{

	public GameObject[] 			objectsType1;
	
	public GameObject[] 			objectsType2;

	public Text 					textToShow;
	
	private float slideDistance = 100f;

	void OnEnable()
	{
		Time.timeScale = 1f;
	}

	public void Close()
	{
		gameObject.SetActive(false);
		Time.timeScale = 1f;
	}
	public void Open()
	{
		gameObject.SetActive(true);

		if (AdManager.instance) {
			AdManager.instance.RunActions (AdManager.PageType.LF, Missionselectionpage.Levelselectedbyuser, 0);
		}
	}
	
	public void Replay()
	{
		Close();
		loading.LoadTheLevel ("Menu");
		// Replay sets the same start page and star reset as NextLevel in the complete panel.
		AllMenuController_BikeMaster.startwithPage = 1;
		GameController.starsCollected = 0;
		GameController.Instance.ShowLoading();

	}
	
	public void GoHome()
	{
		loading.LoadTheLevel ("Menu");
		GameController.totalFails = 0;
		AllMenuController_BikeMaster.startwithPage = 0;
		GameController.Instance.ShowLoading();
	}
}
