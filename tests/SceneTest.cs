using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Every test starts from an empty scene, empty PlayerPrefs and the game's statics at their start values.
public abstract class SceneTest
{
	protected SceneTest()
	{
		ClearScene();
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Input.touches = new Touch[0];
		Input.keysDown = new KeyCode[0];
		Input.mousePosition = Vector3.zero;
		Missionselectionpage.Levelselectedbyuser = 1;
		BikeUpgrade.current_bike = 1;
		BikeUpgrade.current_helmet = BikeUpgrade.current_jacket = BikeUpgrade.current_pant = 1;
		BikeUpgrade.IsGamePaused = false;
		GameController.savepoint = Vector3.one;
		GameController.isLevelCompleted = false;
		GameController.totalFails = 0;
		Menu_BikeMaster.IsMultiPlayer = false;
		AllMenuController_BikeMaster.startwithPage = 0;
		RBike.Totalstunts = 0;
		Editortarget.ispaused = false;
		Application.LoadLevel("Game_Main");
	}

	// Ends the scene, as loading another one does; PlayerPrefs and statics stay.
	protected static void ClearScene()
	{
		foreach (GameObject go in Resources.FindObjectsOfTypeAll<GameObject>())
			Object.Destroy(go);
	}

	protected static T Page<T>() where T : Object
	{
		return Resources.FindObjectsOfTypeAll<T>()[0];
	}

	// Builds Game_Main as the example does and runs it through the countdown.
	protected static void StartLevel()
	{
		GameMainScene.Build();
		Time.Advance(5.2f);
	}
}
