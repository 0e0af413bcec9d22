/*
 * Checks daily and level coin rewards, the profile tweens, and the Menu scene's user-level
 * screens. These cover which page opens first, routing between pages, the created and downloaded
 * lists, tab paging and the level board. Build wires the scene on an inactive root, including
 * twenty GUITexture buttons. Click hits a button by placing the mouse over it and pressing Mouse0.
 * Lists are read back with Tiles, and stored names come from PlayerPrefs, which outlive ClearScene
 * within a test.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static GameMainScene;
using static GarageTests;

public class MenuTests : SceneTest
{
	GameObject pop, created, downloaded, board;
	GameObject[] parts;
	AllMenuController_BikeMaster start;
	UserLevels_BM levels;
	Menu_Vallavex menu;

	[Fact]
	public void CoinsPayOncePerDayAndPerNewBestLevel()
	{
		// The first call pays 1000 and sets BikeDay to 1, and a second call on the same day pays
		// nothing.
		Assert.Equal(1000, RCCoins.AddDailyCoins());
		Assert.Equal(1, PlayerPrefs.GetInt("BikeDay"));
		Assert.Equal(0, RCCoins.AddDailyCoins());
		// Moving the stored date back a day makes the next call pay 2000.
		PlayerPrefs.SetString("RCcoins", DateTime.Now.AddDays(-1).ToString());
		Assert.Equal(2000, RCCoins.AddDailyCoins());
		// Each level pays once: repeating level 1 pays 0, and higher levels pay more, 1500 for
		// level 2 up to 2500 for level 11.
		Assert.Equal(1000, RCCoins.AddLevelCoins(1));
		Assert.Equal(0, RCCoins.AddLevelCoins(1));
		Assert.Equal(1500, RCCoins.AddLevelCoins(2));
		Assert.Equal(2000, RCCoins.AddLevelCoins(10));
		Assert.Equal(2500, RCCoins.AddLevelCoins(11));
	}

	[Fact]
	public void ProfileTweensPartsInAndCloses()
	{
		var profile = Off(null, "Profile").AddComponent<Profile_BM>();
		GameObject[] p = Kids(profile.gameObject, "Part", 3);
		profile.objectsType1 = new[] { p[0] };
		profile.objectsType2 = new[] { p[1] };
		profile.objectsType3 = new[] { p[2] };
		Text fade = p[2].AddComponent<Text>();
		profile.Open();
		// Open starts the From tweens: part 1 jumps 1000 up, part 2 to zero scale and the faded
		// text to alpha 0. The last argument is the number of decimals compared.
		Assert.Equal(1000, p[0].transform.position.y, 3);
		Assert.Equal(Vector3.zero, p[1].transform.localScale);
		Assert.Equal(0, fade.color.a);
		// 1.1 s runs past the default 1 s tween time, so every part has reached its rest value.
		Time.Advance(1.1f);
		Assert.Equal(Vector3.zero, p[0].transform.position);
		Assert.Equal(Vector3.one, p[1].transform.localScale);
		Assert.Equal(1, fade.color.a, 3);
		profile.Close();
		Assert.False(profile.gameObject.activeSelf);
	}

	// The Menu scene as the editor holds it.
	void Build(bool userLevelsShown = true)
	{
		Application.LoadLevel("Menu");
		var root = Off(null, "Menu");
		// The list tile prefabs are registered so that the scroll lists can instantiate them by
		// name.
		Resources.Register("Createlvlgroup", Add<prevCreated>(null, "Createlvlgroup").gameObject);
		Resources.Register("Downloadlevelsicon", Add<prevDonloaded>(null, "Downloadlevelsicon").gameObject);
		Add<createlevelsscroll>(root, "CreateScroll").createbuttonsholder = created = Child(root, "Created");
		Add<downloadlevelsscroll>(root, "DownloadScroll").downloadbuttonsholder = downloaded = Child(root, "Downloaded");
		start = Add<AllMenuController_BikeMaster>(root, "AllMenuController");
		start.menuScriptRef = Off(root, "MenuPage").AddComponent<Menu_BikeMaster>();
		start.lvlSelctionScript = Off(root, "LevelSelection").AddComponent<LevelSelection_BikeMaster>();
		levels = start.userLevelsRef = Add<UserLevels_BM>(root, "UserLevels");
		levels.menuScriptRef = start.menuScriptRef;
		levels.woldselectionRef = Off(root, "WorldSelection").AddComponent<SelectWorld_BM>();
		levels.userLevelsPop = pop = Off(root, "UserLevelsPop");
		parts = Kids(pop, "Part", 3);
		levels.objectsType1 = new[] { parts[0] };
		levels.objectsType2 = new[] { parts[1] };
		levels.objectsType3 = new[] { parts[2] };
		levels.createPop1 = Off(root, "CreatePop");
		levels.downloadPop = Off(root, "DownloadPop");
		levels.scroll = Add<Scrollbar>(pop, "Scroll");
		levels.scroll2 = Add<Scrollbar>(pop, "Scroll2");
		menu = Add<Menu_Vallavex>(root, "MenuVallavex");
		menu.userlvlGroup = Child(root, "UserLevelGroup");
		menu.userlvlGroup.SetActive(userLevelsShown);
		menu.menuGroup = Off(root, "MenuGroup");
		menu.downloadGroup = Off(root, "DownloadGroup");
		menu.createGroup = Off(root, "CreateGroup");
		var slider = Add<SliderControlVertical>(root, "Slider");
		slider.levelBoard = board = Off(root, "LevelBoard");
		Resources.Register("LevelTile", slider.tilePrefab = new GameObject("LevelTile"));
		var buttons = Child(root, "UserLevelButtons");
		// The first ten buttons take these names, and the other ten are downTab1 to downTab10.
		string[] names = "uselvlpopupclose Download create nextDownTabs prevDownTabs popupDown popupTop popupBgBottom Group1 Group2".Split(' ');
		for (int i = 0; i < 20; i++)
		{
			var b = Add<GUITexture>(buttons, i < 10 ? names[i] : "downTab" + (i - 9));
			// Positions are screen fractions: x is 0.01 plus 0.045 per button at height 0.5, so
			// downTab4, the fourteenth, sits at x 0.595.
			b.transform.position = new Vector3(0.01f + i * 0.045f, 0.5f);
			b.transform.localScale = Vector3.zero;
			b.pixelInset = new Rect(0, 0, 40, 40);
		}
		buttons.AddComponent<UserlvlBtns>();
		root.SetActive(true);
		Time.Advance(0.02f);
	}

	/// <summary>
	/// Lists each child's name and level name, read from prevCreated when present and otherwise
	/// from prevDonloaded.
	/// </summary>
	static string Tiles(GameObject holder)
	{
		string s = "";
		foreach (Transform t in holder.transform)
		{
			prevCreated c = t.GetComponent<prevCreated>();
			s += t.name + "=" + (c ? c.levelName : t.GetComponent<prevDonloaded>().levelName) + " ";
		}
		return s;
	}

	static void Click(string button)
	{
		Vector3 p = GameObject.Find(button).transform.position;
		// Turns the fraction into pixels on the 1280 by 720 stub screen and adds 20, the middle of
		// the 40 pixel inset; for x 0.01 that gives 32.8.
		Input.mousePosition = new Vector3(p.x * Screen.width + 20, p.y * Screen.height + 20);
		// The stub maps GetMouseButtonDown(0) to KeyCode.Mouse0, the key pressed here.
		PartsTests.Press(KeyCode.Mouse0);
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	[InlineData(2)]
	public void MenuOpensStartPage(int page)
	{
		AllMenuController_BikeMaster.startwithPage = page;
		Build();
		Assert.Equal(page == 0, start.menuScriptRef.gameObject.activeSelf);
		Assert.Equal(page == 1, start.lvlSelctionScript.gameObject.activeSelf);
		Assert.Equal(page == 2, pop.activeSelf);
	}

	[Fact]
	public void NextLevelOpensLevelSelectionOnceThenHomeOpensMenu()
	{
		GameMainScene.Build();
		// NextLevel on the game's complete page makes the next Menu start on level selection,
		// once. After GoHome the Menu opens on the menu page instead.
		Page<LevelComplte_BikeMaster>().NextLevel();
		ClearScene();
		Build();
		Assert.True(start.lvlSelctionScript.gameObject.activeSelf);
		ClearScene();
		GameMainScene.Build();
		Page<LevelComplte_BikeMaster>().GoHome();
		ClearScene();
		Build();
		Assert.True(start.menuScriptRef.gameObject.activeSelf);
		Assert.False(start.lvlSelctionScript.gameObject.activeSelf);
	}

	[Fact]
	public void UserLevelsTweenInAndRoute()
	{
		Menu_BikeMaster.IsMultiPlayer = true;
		AllMenuController_BikeMaster.startwithPage = 2;
		Build();
		// Opening user levels clears the multiplayer flag. Right after Build the three parts are
		// still far off screen or at zero scale, because their tweens have just begun.
		Assert.False(Menu_BikeMaster.IsMultiPlayer);
		Assert.True(parts[0].transform.position.y > 900);
		Assert.Equal(Vector3.zero, parts[1].transform.localScale);
		Assert.True(parts[2].transform.position.y < -900);
		levels.OpenMenu();
		Assert.False(pop.activeSelf);
		Assert.True(start.menuScriptRef.gameObject.activeSelf);
		levels.Open();
		levels.OpenWorldSelection();
		Assert.False(pop.activeSelf);
		Assert.True(levels.woldselectionRef.gameObject.activeSelf);
	}

	[Fact]
	public void ListsBuildTilePerStoredName()
	{
		AllMenuController_BikeMaster.startwithPage = 2;
		Build();
		levels.OpenDownloadedLevels();
		Assert.Equal("", Tiles(downloaded));
		ClearScene();
		// Split on underscores these give four names. Only lvl01 and lvl02, the second and fourth,
		// get tiles, which are named tile2 and tile4 after their place.
		PlayerPrefs.SetString("createulevels", "ab_lvl01_x_lvl02");
		PlayerPrefs.SetString("ulevels", "d1_d2");
		AllMenuController_BikeMaster.startwithPage = 2;
		Build();
		levels.OpenCreatedLvlPop();
		Assert.True(levels.createPop1.activeSelf);
		Assert.Equal("tile2=lvl01 tile4=lvl02 ", Tiles(created));
		levels.OpenDownloadedLevels();
		Assert.True(levels.downloadPop.activeSelf);
		Assert.Equal("tile1=d1 tile2=d2 ", Tiles(downloaded));
	}

	[Fact]
	public void ButtonsCloseOrOpenListsWhileUserLevelsShow()
	{
		PlayerPrefs.SetString("ulevels", "d1");
		PlayerPrefs.SetString("createulevels", "lvl01");
		// With the user-level group hidden, a Download click opens nothing.
		Build(false);
		Click("Download");
		Assert.False(menu.downloadGroup.activeSelf);
		ClearScene();
		// Closing the pop hides the group and shows the menu group, after which Download is
		// ignored too. With the group shown, Download and create open their lists.
		Build();
		Click("uselvlpopupclose");
		Assert.False(menu.userlvlGroup.activeSelf);
		Assert.True(menu.menuGroup.activeSelf);
		Click("Download");
		Assert.False(menu.downloadGroup.activeSelf);
		ClearScene();
		Build();
		Click("Download");
		Assert.True(menu.downloadGroup.activeSelf);
		Assert.Equal("tile1=d1 ", Tiles(downloaded));
		ClearScene();
		Build();
		Click("create");
		Assert.True(menu.createGroup.activeSelf);
		Assert.Equal("tile1=lvl01 ", Tiles(created));
	}

	[Fact]
	public void PagingButtonsSwapTabGroups()
	{
		Build();
		Transform group1 = GameObject.Find("Group1").transform, group2 = GameObject.Find("Group2").transform;
		// After a second each group has moved: next sends group 1 to x -1 and group 2 to 0.1282,
		// and prev puts group 1 at 0.1282 and group 2 at 1.1906.
		Click("nextDownTabs");
		Time.Advance(1f);
		Assert.Equal(-1, group1.position.x, 3);
		Assert.Equal(0.1282f, group2.position.x, 3);
		Click("prevDownTabs");
		Time.Advance(1f);
		Assert.Equal(0.1282f, group1.position.x, 3);
		Assert.Equal(1.1906f, group2.position.x, 3);
	}

	[Fact]
	public void TabBuildsHundredLevelsThenRests()
	{
		Build();
		// Tab 4 builds a hundred tiles named 301 to 400.
		Click("downTab4");
		Transform t = board.transform;
		Assert.Equal(100, t.childCount);
		Assert.Equal("301", t.GetChild(0).name);
		Assert.Equal("400", t.GetChild(99).name);
		// A click 1.5 s later is ignored and the board keeps 301. After 0.6 s more, 2.1 s in all,
		// tab 1 rebuilds the board from 1.
		Time.Advance(1.5f);
		Click("downTab1");
		Assert.Equal("301", t.GetChild(0).name);
		Time.Advance(0.6f);
		Click("downTab1");
		Assert.Equal("1", t.GetChild(0).name);
	}
}
