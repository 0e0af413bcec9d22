/*
 * Fills one user-level row from an LVO with its code, uname and play count, and shows the tick
 * when the level name is in the played list. LoadThisLevel passes the stored name to LevelParser.
 */
using UnityEngine;
using UnityEngine.UI;

public class UserLevel_BM : MonoBehaviour 
{
	public Text Name;
	public Text Code;
	public Text totalPlays;
	public GameObject tick;

	string levelNameString = string.Empty;

	public void TimeMsg(LVO level)
	{		
		Code.text = string.Empty+level.levelname;
		levelNameString = level.levelname;
		Name.text = level.uname;
		totalPlays.text = "Plays   "+level.played;
		// Whole-name match on the '_'-separated played list.
		if(System.Array.IndexOf(PlayerPrefs.GetString("iplayedtheselevels", string.Empty).Split('_'), level.levelname) >= 0)
		{
			tick.SetActive(true);
		}
	}

	public void LoadThisLevel()
	{
		print("playlevel" + Name.text);
		LevelParser.mee.getLevelDataAt(levelNameString, false);
	}
}
