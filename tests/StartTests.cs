/*
 * Checks that building Game_Main uses the chosen bike and outfit and runs the start countdown.
 * Bike 2 gives the clone name Bike_2(Clone), and each outfit number gives the same texture on the
 * animated and the ragdoll renderers. The countdown text shows 1 at 1.1 s with the game paused and
 * Go at 4.1 s; by 5.1 s play resumes and the text is hidden.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests : SceneTest
{
	[Fact]
	public void LevelStartsWithChosenBikeAndOutfitAfterCountdown()
	{
		Missionselectionpage.Levelselectedbyuser = 1;
		BikeUpgrade.current_bike = 2;
		BikeUpgrade.current_helmet = 3;
		BikeUpgrade.current_jacket = 2;
		BikeUpgrade.current_pant = 4;
		GameMainScene.Build();
		Text startText = GameObject.Find("StartText").GetComponent<Text>();
		Assert.Equal("Bike_2(Clone)", RBike.obj.name);
		RBike r = RBike.obj;
		Assert.Equal(new[] { "Helmet3", "Helmet3", "Jacket2", "Jacket2", "Pant4", "Pant4" }, System.Array.ConvertAll(new[] { r.anim_helmet, r.ragdoll_helmet, r.anim_jacket, r.ragdoll_jacket, r.anim_pant, r.ragdoll_pant }, m => m.material.mainTexture.name));
		Time.Advance(1.1f);
		Assert.Equal("1", startText.text);
		Assert.True(BikeUpgrade.IsGamePaused);
		Time.Advance(3f);
		Assert.Equal("Go", startText.text);
		Time.Advance(1f);
		Assert.False(BikeUpgrade.IsGamePaused);
		Assert.False(startText.gameObject.activeSelf);
	}
}
