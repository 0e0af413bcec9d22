/*
 * Builds the level editor and user-level scenes in memory and checks several flows. These are
 * loading levels by code from LevelServer, what failure and completion do in each scene, editor
 * progress, publishing, the back button and app pause. The constructor resets static flags. Scene
 * wires every page into an inactive root before activating it, and Place, Held and Tile help set
 * up and read back levels. PlayerPrefs, LevelServer and the stub clock hold the state that the
 * asserts read after each call.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static GameMainScene;
using static GarageTests;

public class EditorTests : SceneTest
{
	LevelEditorController editor;
	Transform holder;

	/// <summary>
	/// xUnit makes a new instance per test, but these static fields outlive it, so each test starts
	/// out of test mode, at editor level 0 and not completed.
	/// </summary>
	public EditorTests()
	{
		MainView.nowinTestMode = false;
		SliderControlVertical.levelboardopened = false;
		SliderControlVertical.currentlevel_editor = 0;
		LevelEditorController.isLevelCompleted = false;
	}

	void Scene(string level)
	{
		Application.LoadLevel(level);
		// Registered so that Resources.Load finds a Ramp and a Coin when Place or a loaded level
		// asks for them.
		Resources.Register("Ramp", new GameObject("Ramp"));
		Resources.Register("Coin", new GameObject("Coin"));
		var root = new GameObject(level);
		root.SetActive(false);
		editor = Child(root, "LevelEditorController").AddComponent<LevelEditorController>();
		editor.lvlFialScriptRef = Off(root, "LevelFailPage").AddComponent<LevelFail_BikeMaster>();
		var complete = Off(root, "LevelCompletePage");
		editor.lvlCompleteScriptRef = complete.AddComponent<LevelComplte_BikeMaster>();
		editor.summaryTxts = new[] { Label(complete, "Score"), Label(complete, "Flips"), Label(complete, "Total") };
		editor.pauseScriptRef = Off(root, "PausePage").AddComponent<Pause_BikeMaster>();
		editor.publishScriptRef = Off(root, "PublishPop").AddComponent<publishPop_BM>();
		editor.publishScriptRef.codeText = Label(editor.publishScriptRef.gameObject, "Code");
		LevelParser parser = Child(root, "LevelParser").AddComponent<LevelParser>();
		parser.loadingscreen = Off(root, "LoadingScreen");
		holder = parser.levelHolder = Child(root, "LevelHolder").transform;
		Child(root, "MainView").AddComponent<MainView>().editView = Off(root, "EditView");
		Child(root, "LevelBoard").AddComponent<SliderControlVertical>();
		GameEffectsControler effects = Child(root, "Effects").AddComponent<GameEffectsControler>();
		effects.particleSystems = new[] { Child(root, "Burst") };
		effects.EndParticleEffects = new[] { Child(root, "End0"), Child(root, "End1"), Child(root, "End2") };
		GameMainScene.Sounds(root);
		root.SetActive(true);
		// Gives the stub loop one frame, in which behaviours not yet started get their Start call
		// before the test acts.
		Time.Advance(0.02f);
	}

	void Place(string prefab, float x, float y)
	{
		// The clone gets a (Clone) suffix, which Held records, and it is parented to the level
		// holder the same way loaded objects are.
		var obj = Object.Instantiate(Resources.Load(prefab), new Vector3(x, y, 0), Quaternion.identity) as GameObject;
		obj.transform.parent = holder;
	}

	static string Held(Transform t)
	{
		string s = "";
		// Each child adds its name, its position as Vector3 prints it and a semicolon, e.g.
		// Ramp(Clone)(4.0, 1.0, 0.0); so the string also records child order.
		foreach (Transform child in t) s += child.name + child.position + ";";
		return s;
	}

	static UserLevel_BM Tile()
	{
		var tile = new GameObject("Tile").AddComponent<UserLevel_BM>();
		tile.Name = Label(tile.gameObject, "Name");
		tile.Code = Label(tile.gameObject, "Code");
		tile.totalPlays = Label(tile.gameObject, "Plays");
		tile.tick = Off(tile.gameObject, "Tick");
		return tile;
	}

	[Fact]
	public void TileShowsServerLevelAndLoadsItAsPlayed()
	{
		Scene("LEVEL_USERS");
		// Each line holds a prefab name and three numbers; the first line comes back below as a
		// Ramp clone at (4, 1, 0).
		string code = LevelServer.Upload("Ramp,4,1,0\nCoin,6.5,2,0\n");
		UserLevel_BM tile = Tile();
		tile.TimeMsg(new LVO { levelname = code, uname = "Rider", played = 7 });
		Assert.Equal("Rider", tile.Name.text);
		Assert.Equal(code, tile.Code.text);
		Assert.Equal("Plays   7", tile.totalPlays.text);
		Assert.False(tile.tick.activeSelf);
		tile.LoadThisLevel();
		Assert.Equal("Ramp(Clone)(4.0, 1.0, 0.0);Coin(Clone)(6.5, 2.0, 0.0);", Held(holder));
		Assert.Equal(code, PlayerPrefs.GetString("ulevels"));
		tile = Tile();
		tile.TimeMsg(new LVO { levelname = code, uname = "Rider", played = 8 });
		// The same code, shown again after it was loaded once, now shows its tick.
		Assert.True(tile.tick.activeSelf);
		tile.LoadThisLevel();
		// Loading it a second time must not add the code to ulevels again, and the code is also
		// listed under iplayedtheselevels.
		Assert.Equal(code, PlayerPrefs.GetString("ulevels"));
		Assert.Equal(code, PlayerPrefs.GetString("iplayedtheselevels"));
	}

	[Fact]
	public void UnknownCodeBuildsNothingAndListsNothing()
	{
		Scene("LEVEL_USERS");
		UserLevel_BM tile = Tile();
		// A code the server does not know builds no objects and creates neither list key.
		tile.TimeMsg(new LVO { levelname = "NOSUCH", uname = "Rider" });
		tile.LoadThisLevel();
		Assert.Equal(0, holder.childCount);
		Assert.False(PlayerPrefs.HasKey("ulevels"));
		Assert.False(PlayerPrefs.HasKey("iplayedtheselevels"));
	}

	[Fact]
	public void EditorFailClearsBikeAndReturnsToEditView()
	{
		GameMainScene.Build();
		Scene("LevelEditor");
		MainView.nowinTestMode = true;
		LevelEditorController.NotifyLevelFail();
		// Destroyed Unity objects compare as false, so these asserts show that the bike's rider
		// and wreck parts were removed.
		Assert.False(RBike.obj.AnChar);
		Assert.False(RBike.obj.bike3d_col);
		Assert.True(MainView.mee.editView.activeSelf);
		Assert.False(MainView.nowinTestMode);
		Assert.False(editor.lvlFialScriptRef.gameObject.activeSelf);
	}

	[Fact]
	public void UserLevelFailOpensFailPage()
	{
		Scene("LEVEL_USERS");
		LevelEditorController.NotifyLevelFail();
		Assert.True(editor.lvlFialScriptRef.gameObject.activeSelf);
		Assert.False(MainView.mee.editView.activeSelf);
	}

	[Fact]
	public void UserLevelCompletionSavesShownTotalAdvancesProgressOnceAndCelebrates()
	{
		Scene("LEVEL_USERS");
		PlayerPrefManager.setIntVal(PlayerPrefManager.Editor_levelsplayed, 3);
		PlayerPrefManager.setIntVal(PlayerPrefManager.totalScore, 1000);
		SliderControlVertical.currentlevel_editor = 3;
		SliderControlVertical.levelboardopened = true;
		// Completing from the board at level 3 with 3 stored moves the stored count to 4.
		LevelEditorController.NotifyLevelComplete(new Vector3(10, 2, 0));
		Assert.Equal(4, PlayerPrefManager.getIntVal(PlayerPrefManager.Editor_levelsplayed, 1));
		Assert.True(LevelEditorController.isLevelCompleted);
		// The score is read from after the fixed label. It must lie from 100 to 499 and is added
		// to the stored 1000 for the total.
		int score = int.Parse(editor.summaryTxts[0].text.Substring("Level Score :   ".Length));
		Assert.InRange(score, 100, 499);
		Assert.Equal("FLips :    0", editor.summaryTxts[1].text);
		Assert.Equal("Total Score :   " + (1000 + score), editor.summaryTxts[2].text);
		Assert.Equal(1000 + score, PlayerPrefManager.getIntVal(PlayerPrefManager.totalScore, 0));
		// Effects are placed relative to the point (10, 2, 0): the burst 3 left and 3 up at (7,
		// 5), and the first end effect 3 left at (7, 2).
		Assert.Equal(new Vector3(7, 5, 0), GameObject.Find("Burst(Clone)").transform.position);
		Assert.Equal(new Vector3(7, 2, 0), GameObject.Find("End0(Clone)").transform.position);
		Assert.Null(GameObject.Find("End1(Clone)"));
		// Half a second later the second end effect appears at x 8.5, and after another half
		// second the third appears at x 10, a step of 1.5 each time.
		Time.Advance(0.5f);
		Assert.Equal(new Vector3(8.5f, 2, 0), GameObject.Find("End1(Clone)").transform.position);
		Assert.Null(GameObject.Find("End2(Clone)"));
		Time.Advance(0.5f);
		Assert.Equal(new Vector3(10, 2, 0), GameObject.Find("End2(Clone)").transform.position);
		Assert.False(editor.lvlCompleteScriptRef.gameObject.activeSelf);
		// The complete page opens between 1 and 1.5 s after completion.
		Time.Advance(0.5f);
		Assert.True(editor.lvlCompleteScriptRef.gameObject.activeSelf);
		// Completing a user level saves nothing under createulevels, unlike completion in the
		// editor.
		Assert.False(PlayerPrefs.HasKey("createulevels"));
		SliderControlVertical.currentlevel_editor = 4;
		// A second completion, now from level 4, leaves the count at 4.
		LevelEditorController.NotifyLevelComplete(Vector3.zero);
		Assert.Equal(4, PlayerPrefManager.getIntVal(PlayerPrefManager.Editor_levelsplayed, 1));
	}

	[Fact]
	public void ProgressStaysWhenNotFromBoardOrBelowStoredLevel()
	{
		Scene("LEVEL_USERS");
		PlayerPrefManager.setIntVal(PlayerPrefManager.Editor_levelsplayed, 5);
		SliderControlVertical.currentlevel_editor = 4;
		SliderControlVertical.levelboardopened = true;
		// Level 4 is below the stored 5, so nothing changes. The next call at level 5 has the
		// board flag off, so nothing changes either.
		LevelEditorController.NotifyLevelComplete(Vector3.zero);
		SliderControlVertical.currentlevel_editor = 5;
		SliderControlVertical.levelboardopened = false;
		LevelEditorController.NotifyLevelComplete(Vector3.zero);
		Assert.Equal(5, PlayerPrefManager.getIntVal(PlayerPrefManager.Editor_levelsplayed, 1));
	}

	[Fact]
	public void EditorCompletionSavesLevelAndPublishedCodeLoadsItBack()
	{
		Scene("LevelEditor");
		Place("Ramp", 4, 1);
		Place("Coin", 6.5f, 2);
		string placed = Held(holder);
		LevelEditorController.NotifyLevelComplete(Vector3.zero);
		// In the editor scene the score line stays empty and the placed objects are saved. The
		// code in createulevels downloads as one line per object, in placement order.
		Assert.Equal("", editor.summaryTxts[0].text);
		Assert.Equal("Ramp,4,1,0\nCoin,6.5,2,0\n", LevelServer.Download(PlayerPrefs.GetString("createulevels")));
		Time.Advance(1.5f);
		editor.lvlCompleteScriptRef.Publish();
		Assert.True(editor.publishScriptRef.gameObject.activeSelf);
		string code = editor.publishScriptRef.codeText.text;
		foreach (Transform child in holder) Object.Destroy(child.gameObject);
		// The code shown by the publish pop is loaded into the emptied holder and must rebuild the
		// same names and positions.
		LevelParser.mee.getLevelDataAt(code, false);
		Assert.Equal(placed, Held(holder));
	}

	[Fact]
	public void BackIgnoredWhileLoadingOrTestingElseOpensUserLevelsMenu()
	{
		Scene("LevelEditor");
		LevelParser.mee.loadingscreen.SetActive(true);
		// Back must not leave the editor while the loading screen is up, nor in test mode. Only
		// the third call loads Menu, asking it to start on page 2, the user-levels pop.
		editor.CheckBack();
		LevelParser.mee.loadingscreen.SetActive(false);
		MainView.nowinTestMode = true;
		editor.CheckBack();
		Assert.Equal("LevelEditor", Application.loadedLevelName);
		MainView.nowinTestMode = false;
		editor.CheckBack();
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(2, AllMenuController_BikeMaster.startwithPage);
	}

	[Fact]
	public void AppPauseOpensPausePageUnlessCompleted()
	{
		Scene("LEVEL_USERS");
		// Sent without a value. Pausing opens the pause page and stops time with timeScale 0.
		editor.SendMessage("OnApplicationPause");
		Assert.True(editor.pauseScriptRef.gameObject.activeSelf);
		Assert.Equal(0, Time.timeScale);
		editor.pauseScriptRef.Close();
		// After Close and a completion, a pause no longer opens the page.
		LevelEditorController.NotifyLevelComplete(Vector3.zero);
		editor.SendMessage("OnApplicationPause");
		Assert.False(editor.pauseScriptRef.gameObject.activeSelf);
	}
}
