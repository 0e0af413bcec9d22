/*
 * Handles the end of a level in the editor scenes. OnEnable subscribes levelFailed and
 * levelCompleted to static events, NotifyLevelFail and NotifyLevelComplete raise them, and
 * OnDisable removes them. A fail in the LEVEL_USERS scene opens the fail panel; in any other scene
 * it returns to editing. A completion updates editor progress, plays sounds, opens the complete
 * panel after 1.5 s, spawns particle effects, adds to the saved score, and in the LevelEditor
 * scene saves to the server. The static isLevelCompleted flag, set on completion, stops an
 * application pause from opening the pause panel.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
public class LevelEditorController : MonoBehaviour {
	
	public delegate void LevelComplete();
	
	public delegate void LevelFail();
	
	public LevelFail_BikeMaster lvlFialScriptRef;
	
	public LevelComplte_BikeMaster lvlCompleteScriptRef;
	
	public Pause_BikeMaster pauseScriptRef;
	
	public publishPop_BM publishScriptRef;

	public oneTimeShare onetimeRef;
	
	/// <summary>
	/// Thirty entries rising by 500, from 1000 to 15500.
	/// </summary>
	public static int[] 	fixedscores = {1000, 1500, 2000, 2500, 3000, 3500, 4000, 4500, 5000, 5500, 6000, 6500, 7000, 7500, 8000, 8500, 9000, 9500, 10000, 10500, 11000, 11500, 12000, 12500, 13000, 13500, 14000, 14500, 15000, 15500};

	
	public static int[] 	levelscores = {1000, 1500, 2000, 2500, 3000, 3500, 4000, 4500, 5000, 5500, 6000, 6500, 7000, 7500, 8000, 8500, 9000, 9500, 10000, 10500, 11000, 11500, 12000, 12500, 13000, 13500, 14000, 14500, 15000, 15500};
	
	public static int 		TotalScore = 0;
	
	/// <summary>
	/// Assigned in Start, so it is null until this component's Start has run.
	/// </summary>
	public static LevelEditorController instance;

	public static int 		starsCollected = 0;

	public static Vector3 	savepoint = Vector3.one;
	//Status of level--whether it is completed
	public static bool   isLevelCompleted = false;
	
	public static event LevelFail levelFailEvent;
	
	public static event LevelComplete levelCompleteEvent;
	
	public GameObject GameOver;
	
	public Text[] summaryTxts;

	/// <summary>
	/// Static so the static NotifyLevelComplete can hand the position to the instance coroutine
	/// showLevelCompAnim.
	/// </summary>
	static Vector3 lcEffectsPos = Vector3.zero;

	//Private variables
	
	private int flips;
	
	private int LvlScore;

	/// <summary>
	/// showLevelCompAnim reads the first three entries.
	/// </summary>
	float[] xOffsets = {3f, 1.5f, 0f, 3f, 1.5f, 0f};
	
	void Start () {
		
		instance = this;
		
	}

	void OnApplicationPause()
	{
		// The pause panel opens only while the level is still running, so it never covers the
		// results.
		if(!isLevelCompleted && pauseScriptRef)
			pauseScriptRef.Open();
	}
	
	void OnEnable()
	{
		// The events are static but the handlers belong to this instance. Removing a new delegate
		// in OnDisable works because delegates compare by target and method.
		levelFailEvent += new LevelFail(levelFailed);
		
		levelCompleteEvent += new LevelComplete(levelCompleted);
		
		// Statics keep the last run's value across scene loads, so the flag is reset here.
		isLevelCompleted = false;
	}
	
	
	
	void OnDisable()
	{
		levelFailEvent -= new LevelFail(levelFailed);
		
		levelCompleteEvent -= new LevelComplete(levelCompleted);
		
	}
	
	void levelFailed()
	{
		
		Debug.Log("-- level failed");
		// Any scene other than LEVEL_USERS counts as test play: the bike is cleared and the edit
		// scene is restored.
		if(Application.loadedLevelName != "LEVEL_USERS"){
			RBike.obj.ClearBikeSet();
			MainView.mee.gotoEditScene();
		}else{
			lvlFialScriptRef.Open();
		}
		
		if(SoundManager.obj) {
			SoundManager.obj.StopBgM();
			SoundManager.obj.PlaySource1Clip (1,0.5f);
			SoundManager.obj.stopBikeSound();
		}
		Invoke ("failRunActions", 1.2f);
	}
	void failRunActions()
	{
		
	}
	
	void levelCompleted()
	{
		Debug.Log ("editor complete.... " + SliderControlVertical.levelboardopened);
		// Progress advances only when the current level is at or above the stored count (default
		// 1) and the board flag is set. For example, stored 3 and current 3 make current 4, and 4
		// is saved. Clearing the flag stops a repeat.
		if (SliderControlVertical.currentlevel_editor >= PlayerPrefManager.getIntVal(PlayerPrefManager.Editor_levelsplayed,1) && SliderControlVertical.levelboardopened)
		{
			SliderControlVertical.currentlevel_editor ++;
			PlayerPrefManager.setIntVal (PlayerPrefManager.Editor_levelsplayed, SliderControlVertical.currentlevel_editor);
			SliderControlVertical.levelboardopened = false;
		}
		
		
		if(SoundManager.obj) {
			SoundManager.obj.StopBgM();
			SoundManager.obj.PlaySource1Clip (0,1f);
		}
		
		// Open is delayed 1.5 s so the effects play first.
		lvlCompleteScriptRef.Invoke("Open",1.5f);
		
		StartCoroutine (showLevelCompAnim());
		
		if(SoundManager.obj) {
			SoundManager.obj.PlaySource3Clip(0, 0f, " no char sound");
		}
		
		
		StopCamera();
		
		Debug.Log ("--- totalLevelUnlocked" +  PlayerPrefManager.getIntVal (PlayerPrefManager.levelsUnlocked,1) );

		if(Application.loadedLevelName == "LEVEL_USERS")
		{
			// Runs before the total is updated, so the LvlScore it picks is included in the saved
			// total. Other scenes add LvlScore's existing value, which starts at 0.
			DisplaySummary();
		}
		
		// For example, a saved total of 1200 with LvlScore 300 stores 1500.
		TotalScore = PlayerPrefManager.getIntVal (PlayerPrefManager.totalScore, 0);
		
		TotalScore = TotalScore + LvlScore;
		
		PlayerPrefManager.setIntVal (PlayerPrefManager.totalScore,TotalScore);
		
		Invoke ("RunActionsLC", 1f);
		
		if(Application.loadedLevelName == "LevelEditor" && LevelParser.mee){
			// The complete panel's Publish calls saveToServer with false instead.
			LevelParser.mee.saveToServer (true);
		}
		
	}
	
	void RunActionsLC()
	{
		
	}
	
	void DisplaySummary()
	{
		
		// Integer Random.Range excludes the maximum, so the score is 100 to 499.
		LvlScore = UnityEngine.Random.Range (100,500);
		summaryTxts[0].text = "Level Score :   " + LvlScore;
		
		summaryTxts[1].text = "FLips :    0";
		
		summaryTxts[2].text = "Total Score :   " + ( PlayerPrefManager.getIntVal (PlayerPrefManager.totalScore, 0) + LvlScore);
	}
	void StopCamera()
	{
		isLevelCompleted = true;
	}
	
	public static void NotifyLevelFail()
	{
		Debug.Log ("Notifying level fail.. in level editor " + Application.loadedLevelName);
		// Needs a subscribed, enabled controller; with no subscriber the event is null and the
		// call throws.
		levelFailEvent ();
	}
	
	public static void NotifyLevelComplete(Vector3 position)
	{
		// Stored before the event fires so the coroutine reads this position.
		lcEffectsPos = position;
		Debug.Log ("pos to celebrate");
		levelCompleteEvent ();
	}
	
	IEnumerator showLevelCompAnim()
	{
		GameObject eff = Instantiate (GameEffectsControler.instance.particleSystems [0]);
		
		eff.transform.position = lcEffectsPos - new Vector3(xOffsets[0], -3, 0);
		
		// Effects appear 0.5 s apart at x offsets 3, 1.5 and 0; a position of (10,2,0) gives x
		// values 7, 8.5 and 10.
		for (int i = 0; i < 3; i++) {
			
			eff = Instantiate (GameEffectsControler.instance.EndParticleEffects [i]);
			
			eff.transform.position = lcEffectsPos -  new Vector3(xOffsets[i], 0, 0);
			
			yield return new WaitForSeconds(0.5f);
		}
	}
	
	public void moreGames()
	{
	}
	
	public void GoHome()
	{
		loading.LoadTheLevel ("Menu");
	}
	public void CheckBack()
	{
		// Back is ignored while the parser's loading screen is active, and it does nothing in test
		// mode.
		if (LevelParser.mee && LevelParser.mee.loadingscreen.activeSelf) 
		{
			return;
		}
		if (!MainView.nowinTestMode)
		{
			AllMenuController_BikeMaster.startwithPage = 2;
			loading.LoadTheLevel ("Menu");
		}
	}
	public void ShowPublish(string code)
	{
		publishScriptRef.Open ();
		publishScriptRef.ShowPublishedCode (code);
	}
	public void Continue_UserLevel()
	{
		AllMenuController_BikeMaster.startwithPage = 2;
		loading.LoadTheLevel ("Menu");
	}
}
