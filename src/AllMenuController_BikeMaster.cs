/*
 * Opens one page when the scene starts, chosen by startwithPage; any value other than 1 or 2 opens
 * the main menu. The reset to 0 sends later starts to the main menu.
 */
using UnityEngine;

public class AllMenuController_BikeMaster : MonoBehaviour
{
	// 0 menu, 1 level selection, 2 user levels
	public static int startwithPage;

	public Menu_BikeMaster menuScriptRef;
	public LevelSelection_BikeMaster lvlSelctionScript;
	public UserLevels_BM userLevelsRef;

	void Start()
	{
		if (startwithPage == 1)
		{
			lvlSelctionScript.Open();
		}
		else if (startwithPage == 2)
		{
			userLevelsRef.Open();
		}
		else
		{
			menuScriptRef.Open(0f);
		}
		startwithPage = 0;
	}
}
