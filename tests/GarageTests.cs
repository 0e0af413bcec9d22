/*
 * Builds the Menu scene's garage in memory, opens it, and checks several flows. These are browsing
 * items with the arrows, category camera views, buying with coins, dressing the garage rider, and
 * the unlock-all and share flows. OpenGarage wires every reference on an inactive root, and Walk
 * steps through items with a wait after each press. Off, Kids and Add are internal static helpers
 * that EditorTests and MenuTests also import. Purchases are kept in PlayerPrefs and outlive
 * ClearScene, so a second OpenGarage still sees them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static GameMainScene;

public class GarageTests : SceneTest
{
	UpgradePage_BikeMaster page;
	UpgradeController_BM ctrl;
	BikeUpgrade_Menu garage;
	GameObject levels;
	GameObject[] views;
	Text coins;

	/// <summary>
	/// A child that starts inactive, as hidden pages and pops do.
	/// </summary>
	internal static GameObject Off(GameObject parent, string name)
	{
		var go = Child(parent, name);
		go.SetActive(false);
		return go;
	}

	internal static GameObject[] Kids(GameObject parent, string name, int count)
	{
		var kids = new GameObject[count];
		// Names count from 1 (Button1, Button2, ...) while the index passed on to Child counts
		// from 0.
		for (int i = 0; i < count; i++) kids[i] = Child(parent, name + (i + 1), i);
		return kids;
	}

	internal static T Add<T>(GameObject parent, string name) where T : Component, new()
	{
		return Child(parent, name).AddComponent<T>();
	}

	// The Menu scene's garage, then opened.
	void OpenGarage()
	{
		Application.LoadLevel("Menu");
		var root = Off(null, "Menu");
		Add<Camera>(root, "Main Camera").tag = "MainCamera";
		coins = Add<Text>(root, "Coins");
		coins.gameObject.AddComponent<CoinsStatus>().txt = coins;
		var go = Off(root, "UpgradePage");
		page = go.AddComponent<UpgradePage_BikeMaster>();
		ctrl = page.upgradeCtrScriptRef = go.AddComponent<UpgradeController_BM>();
		page.lvlSelctionScript = (levels = Off(root, "LevelSelection")).AddComponent<LevelSelection_BikeMaster>();
		page.menuScriptRef = Add<Menu_BikeMaster>(root, "MenuPage");
		page.menuScriptRef.menuSet = Child(root, "MenuSet");
		page.rateScriptRef = Off(root, "RateUs").AddComponent<RateUs_BM>();
		page.shareRef = Off(root, "Share").AddComponent<Share_BM>();
		page.objectsType2 = Kids(go, "Button", 3);
		views = Kids(root, "View", 4);
		page.upgradeCamPos = views[0].transform;
		page.trouserCamPos = views[1].transform;
		page.helmetPos = views[2].transform;
		page.pantCamPos = views[3].transform;
		page.set2 = Child(root, "Set2");
		page.set2.AddComponent<rotateComponent>();
		page.Loading = Off(root, "Loading");
		garage = ctrl.bikeUpgradeRef = page.set2.AddComponent<BikeUpgrade_Menu>();
		garage.bikes = Kids(page.set2, "Bike", 15);
		garage.rider = Add<RBike_Upgrade>(page.set2, "Rider");
		// Every public field of RBike_Upgrade gets its own SkinnedMeshRenderer child named after
		// the field. The dressing checks expect six renderers, in pairs of helmet, jacket and
		// pants textures.
		foreach (var mesh in typeof(RBike_Upgrade).GetFields()) mesh.SetValue(garage.rider, Add<SkinnedMeshRenderer>(garage.rider.gameObject, mesh.Name));
		garage.helmets = Many<Texture>(15, "Helmet");
		garage.jackets = Many<Texture>(15, "Jacket");
		garage.pants = Many<Texture>(15, "Pant");
		ctrl.upgradePageRef = page;
		ctrl.playButton = Add<Button>(go, "Play");
		ctrl.playButton.gameObject.AddComponent<Image>();
		ctrl.plyButtonsSkins = Many<Sprite>(2, "PlayButton");
		ctrl.itemPriceTxt = Add<Text>(go, "Price");
		ctrl.itemPriceTxt2 = Add<Text>(go, "Price2");
		ctrl.coinImg = Child(go, "Coin");
		ctrl.BuyAlert = Off(go, "BuyAlert");
		ctrl.bikeDetails = Child(go, "Details");
		ctrl.specsArray = System.Array.ConvertAll(Kids(ctrl.bikeDetails, "Spec", 3), k => k.AddComponent<Image>());
		ctrl.specsSkins = Many<Sprite>(5, "Spec");
		ctrl._NameTxt = Add<Text>(ctrl.bikeDetails, "Name");
		ctrl.scroll = Add<Scrollbar>(go, "Scroll");
		ctrl.nxtBtn = Child(go, "Next");
		ctrl.PrevBtn = Child(go, "Prev");
		ctrl.coinshare_pop = Off(root, "CoinSharePop");
		// Fills all five priceDetailsList slots with fresh entries before the scene goes live.
		for (int i = 0; i < 5; i++) ctrl.priceDetailsList[i] = new UpgradeController_BM.PricesDetals();
		root.SetActive(true);
		page.Open();
		// 0.1 s is five frames of the stub loop after Open.
		Time.Advance(0.1f);
	}

	static int[] Locks()
	{
		// Fifteen flags with a default of 1. A bought bike reads 0, as Locks()[1] does once the
		// second item is paid for.
		return PlayerPrefManager.getIntArrayVal(PlayerPrefManager.bikesUnlocked, 1, 15);
	}

	/// <summary>
	/// Each step waits 0.5 s, 25 frames, before the next arrow press.
	/// </summary>
	void Walk(int steps)
	{
		for (int i = 0; i < System.Math.Abs(steps); i++)
		{
			if (steps > 0) ctrl.NextItem();
			else ctrl.PrevItem();
			Time.Advance(0.5f);
		}
	}

	[Fact]
	public void OpensOnOwnedItemOneAndArrowsWalkToFifteen()
	{
		OpenGarage();
		Assert.Equal("PLAY", ctrl.itemPriceTxt2.text);
		Assert.Equal("Stingray VZR", ctrl._NameTxt.text);
		Assert.False(ctrl.PrevBtn.activeSelf);
		Walk(1);
		// Item 2 is not owned and is priced at 5000.
		Assert.Equal("5000", ctrl.itemPriceTxt.text);
		Assert.True(garage.bikes[1].activeSelf);
		Texture h = garage.helmets[1], j = garage.jackets[1], p = garage.pants[1];
		Assert.Equal(new[] { h, h, j, j, p, p }, System.Array.ConvertAll(garage.rider.GetComponentsInChildren<SkinnedMeshRenderer>(), m => m.material.mainTexture));
		// 13 more steps reach item 15, the last, where the next arrow hides; 14 steps back return
		// to item 1.
		Walk(13);
		Assert.Equal(15, ctrl.currentItemSelectedIndex);
		Assert.False(ctrl.nxtBtn.activeSelf);
		Walk(-14);
		Assert.Equal(1, ctrl.currentItemSelectedIndex);
		Assert.False(ctrl.PrevBtn.activeSelf);
	}

	[Fact]
	public void CategoryMovesCameraAndShowsSpecsForBikeAndPack()
	{
		OpenGarage();
		string[] categories = { "Bike", "Jersey", "Helmet", "Pants", "Pack" };
		// Bike and Pack both use the first camera view, while Jersey, Helmet and Pants each have
		// their own. 1.1 s lets the camera arrive, and the spec panel shows only for Bike and
		// Pack.
		int[] view = { 0, 1, 2, 3, 0 };
		for (int i = 0; i < 5; i++)
		{
			ctrl.SelectCategory(categories[i]);
			Time.Advance(1.1f);
			Assert.Equal(views[view[i]].transform.position, Camera.main.transform.position);
			Assert.Equal(i == 0 || i == 4, ctrl.bikeDetails.activeSelf);
		}
	}

	[Fact]
	public void GotoLevelBuysItemWhenCoinsCoverIt()
	{
		OpenGarage();
		Walk(1);
		// 4000 coins do not cover the 5000 price, so GotoLevel takes nothing and level selection
		// stays shut.
		Upgradepage.Addcash(4000);
		page.GotoLevel();
		Assert.Equal(4000, Upgradepage.CheckCash());
		Assert.False(levels.activeSelf);
		// With 6000 the purchase goes through: 1000 is left, the second flag turns 0, the coin
		// label updates and current_bike becomes 2. A further GotoLevel on the now-owned bike
		// opens level selection.
		Upgradepage.Addcash(2000);
		page.GotoLevel();
		Assert.Equal(1000, Upgradepage.CheckCash());
		Assert.Equal(0, Locks()[1]);
		Assert.Equal("1000", coins.text);
		Assert.Equal(2, BikeUpgrade.current_bike);
		Assert.False(levels.activeSelf);
		page.GotoLevel();
		Assert.True(levels.activeSelf);
	}

	[Fact]
	public void ChosenJerseyAndPantsDressGarageRider()
	{
		OpenGarage();
		ctrl.SelectCategory("Jersey");
		// Items count from 1 here: jersey 4 shows jackets[3] and pants 3 shows pants[2], while the
		// helmet stays on helmets[0].
		ctrl.chooseItem(4);
		ctrl.SelectCategory("Pants");
		ctrl.chooseItem(3);
		Texture h = garage.helmets[0], j = garage.jackets[3], p = garage.pants[2];
		Assert.Equal(new[] { h, h, j, j, p, p }, System.Array.ConvertAll(garage.rider.GetComponentsInChildren<SkinnedMeshRenderer>(), m => m.material.mainTexture));
	}

	[Fact]
	public void SecondBikeThenSharePopAfterOneSecondAndStaysOwned()
	{
		OpenGarage();
		Time.Advance(1f);
		Walk(1);
		ctrl.buy2ndBike();
		// The share pop must appear between 0.9 and 1.1 s after buy2ndBike.
		Time.Advance(0.9f);
		Assert.False(ctrl.coinshare_pop.activeSelf);
		Time.Advance(0.2f);
		Assert.True(ctrl.coinshare_pop.activeSelf);
		page.GotoLevel();
		Assert.True(levels.activeSelf);
		// After ClearScene the reopened garage still shows the second bike as owned.
		ClearScene();
		OpenGarage();
		Walk(1);
		Assert.Equal("PLAY", ctrl.itemPriceTxt2.text);
	}

	[Fact]
	public void UnlockAllHidesButtonForGoodAndChallengeLoadsGame()
	{
		// Only the last bike is locked, so the unlock-all button still shows until UnlockBikes
		// clears every flag.
		int[] owned = new int[15];
		owned[14] = 1;
		PlayerPrefManager.setIntArrayVal(PlayerPrefManager.bikesUnlocked, owned);
		OpenGarage();
		Time.Advance(1f);
		Assert.True(page.objectsType2[2].activeSelf);
		page.UnlockBikes();
		Assert.False(page.objectsType2[2].activeSelf);
		Assert.All(Locks(), v => Assert.Equal(0, v));
		ClearScene();
		// Reopened, the garage keeps that button hidden, and GotoLvlFromWC then loads Game_Main
		// and shows Loading.
		OpenGarage();
		Time.Advance(1f);
		Assert.True(page.gameObject.activeSelf);
		Assert.False(page.objectsType2[2].activeSelf);
		page.GotoLvlFromWC();
		Assert.Equal("Game_Main", Application.loadedLevelName);
		Assert.True(page.Loading.activeSelf);
	}
}
