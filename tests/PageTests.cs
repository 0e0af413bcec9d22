/*
 * Checks the in-game pages: pause, level fail and level complete, plus the coin check used for
 * purchases. Most tests build the level with StartLevel, call a page method directly instead of
 * pressing its button, and then check time scale, sound sources, the loaded scene name, the menu
 * start page and saved cash. Page<T> takes the first component of the requested type found by
 * Resources.FindObjectsOfTypeAll. The base constructor resets statics and PlayerPrefs before each
 * test, so values such as totalFails or the cash balance never leak between tests.
 */
using UnityEngine;
using Xunit;

public class PageTests : SceneTest
{
	/// <summary>
	/// Reads the loading singleton's screen object; the tests use it after Replay to check that a
	/// scene change shows the loading screen.
	/// </summary>
	static bool Loading()
	{
		return loading.Instance.loadingScreen.activeSelf;
	}

	[Fact]
	public void PauseStopsTimeAndSoundsUntilClosed()
	{
		StartLevel();
		SoundManager sound = SoundManager.obj;
		sound.EnableMusic();
		// Holding the forward touch before pausing makes the bike move and the engine sound play,
		// so the pause has motion and sound to stop.
		Input.touches = new[] { GameMainScene.TouchOn("ForwardInput") };
		Time.Advance(0.5f);
		Pause_BikeMaster pause = Page<Pause_BikeMaster>();
		pause.Open();
		Assert.Equal(0, Time.timeScale);
		Assert.False(sound.musicSource.isPlaying);
		Assert.False(sound.bikeSource.isPlaying);
		// With a time scale of 0, a full second of advancing must leave the bike's x exactly where
		// it was.
		float x = RBike.obj.transform.position.x;
		Time.Advance(1);
		Assert.Equal(x, RBike.obj.transform.position.x);
		pause.Close();
		Assert.False(pause.gameObject.activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.True(sound.musicSource.isPlaying);
		Assert.True(sound.bikeSource.isPlaying);
		// The forward touch is still held, so 0.1 s at normal speed is enough for the bike to pass
		// the saved x.
		Time.Advance(0.1f);
		Assert.True(RBike.obj.transform.position.x > x);
	}

	[Fact]
	public void PauseReplayLeavesNoSavepointForNextLevel()
	{
		StartLevel();
		Page<Pause_BikeMaster>().Open();
		Page<Pause_BikeMaster>().Replay();
		Assert.True(GameController.Instance.levelFailScriptRef.gameObject.activeSelf);
		// ClearScene keeps statics, so anything Replay left in GameController would carry into
		// level 2; the bike must still appear at level 2's own start point.
		ClearScene();
		Missionselectionpage.Levelselectedbyuser = 2;
		GameMainScene.Build();
		Time.Advance(0.02f);
		Assert.Equal(new Vector3(10, 0, 0), RBike.obj.transform.position);
	}

	[Fact]
	public void FailPageReplayOpensLevelSelectionAndHomeOpensMenu()
	{
		StartLevel();
		GameController.NotifyLevelFail();
		LevelFail_BikeMaster fail = GameController.Instance.levelFailScriptRef;
		Assert.True(fail.gameObject.activeSelf);
		fail.Replay();
		Assert.False(fail.gameObject.activeSelf);
		Assert.True(Loading());
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(1, AllMenuController_BikeMaster.startwithPage);
		// Game_Main is loaded again so that GoHome is tested from the game scene rather than from
		// the menu that Replay opened.
		Application.LoadLevel("Game_Main");
		fail.GoHome();
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(0, AllMenuController_BikeMaster.startwithPage);
		Assert.Equal(0, GameController.totalFails);
	}

	[Fact]
	public void CompletePageReplaysLevelOrGoesToMenu()
	{
		StartLevel();
		LevelComplte_BikeMaster complete = Page<LevelComplte_BikeMaster>();
		complete.Open();
		// A time scale other than 1 lets the check after Replay show that Replay restores normal
		// time.
		Time.timeScale = 0.3f;
		complete.Replay();
		Assert.False(complete.gameObject.activeSelf);
		Assert.True(Loading());
		Assert.Equal("Game_Main", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		// A nonzero fail count shows that GoHome resets it to 0.
		GameController.totalFails = 2;
		complete.GoHome();
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(0, GameController.totalFails);
		Assert.Equal(0, AllMenuController_BikeMaster.startwithPage);
		Application.LoadLevel("Game_Main");
		// NextLevel is expected to behave like the fail page's Replay: open Menu on start page 1.
		complete.NextLevel();
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(1, AllMenuController_BikeMaster.startwithPage);
	}

	[Fact]
	public void RewardVideoAddsThousandCoinsOnlyWhenWatched()
	{
		StartLevel();
		Upgradepage.Addcash(50);
		GameController.NotifyLevelFail();
		LevelComplte_BikeMaster complete = Page<LevelComplte_BikeMaster>();
		// The watched flag is not set here, so cash stays at 50; the fail page already shows 50
		// while the complete page's cash text stays empty.
		complete.Watchvideoreward();
		Assert.Equal(50, Upgradepage.CheckCash());
		Assert.Equal("50", GameController.Instance.Levelfailtexts[3].text);
		Assert.Equal("", GameController.Instance.Levelcompletetexts[3].text);
		AdManager.instance.rewardVideoWatched = true;
		// With the flag set, the reward adds 1000: 50 + 1000 = 1050, and both pages' cash texts at
		// index 3 show the new total.
		complete.Watchvideoreward();
		Assert.Equal(1050, Upgradepage.CheckCash());
		Assert.Equal("1050", GameController.Instance.Levelfailtexts[3].text);
		Assert.Equal("1050", GameController.Instance.Levelcompletetexts[3].text);
	}

	[Fact]
	public void CoinCheckRefusesPriceAboveBalanceAndDeductsCoveredOne()
	{
		// A price one coin above the balance is refused and leaves it at 500; a price equal to the
		// balance is accepted and brings it to 0.
		Upgradepage.Addcash(500);
		Assert.False(PlayerPrefManager.CHECK_AND_DEDUCTCOINS(501));
		Assert.Equal(500, Upgradepage.CheckCash());
		Assert.True(PlayerPrefManager.CHECK_AND_DEDUCTCOINS(500));
		Assert.Equal(0, Upgradepage.CheckCash());
	}
}
