using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTests : SceneTest
{
	[Fact]
	public void LevelStartsWithChosenBikeAfterCountdown()
	{
		Missionselectionpage.Levelselectedbyuser = 1;
		BikeUpgrade.current_bike = 3;
		GameMainScene.Build();
		Text startText = GameObject.Find("StartText").GetComponent<Text>();
		Assert.Equal("Bike_3(Clone)", RBike.obj.name);
		Assert.Equal("Helmet3", RBike.obj.anim_helmet.material.mainTexture.name);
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
