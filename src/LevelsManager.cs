/*
 * On scene start, spawns and activates the prefab for the level the player selected.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelsManager : MonoBehaviour {

	void Awake(){
		// Selected level 3 loads Resources path Alllevels/Level3.
		GameObject level = Instantiate (Resources.Load ("Alllevels/Level" + Missionselectionpage.Levelselectedbyuser) as GameObject);
		level.SetActive (true);
	}
	public static string GetThemeFrmLvl(int lvl){
		string theme = string.Empty;
		return theme;
	}
}
