/*
 * Checks how the bike is wrecked by a rock, a bomb, a spike, a water trigger and a blow to the
 * head, each after StartLevel sets up the game scene. Hits are sent straight to the rider's
 * collision tester or the head with SendMessage. Time.Advance then runs the stub loop in 0.02 s
 * frames to check slow motion and when the fail page opens.
 */
using UnityEngine;
using Xunit;

public class CrashTests : SceneTest
{
	static RCollisionTester Rider()
	{
		return RBike.obj.GetComponentsInChildren<RCollisionTester>()[0];
	}

	static bool FailPageOpen()
	{
		return GameController.Instance.levelFailScriptRef.gameObject.activeSelf;
	}

	[Fact]
	public void CrashMakesRagdollSlowsTimeAndOpensFailPageTwoSecondsLater()
	{
		StartLevel();
		Upgradepage.Addcash(250);
		RBike bike = RBike.obj;
		GameObject rock = GameObject.Find("Rock");
		// The Collision2D is built from the rock's 2D box, so the rider gets the rock as the other
		// body, as a physics contact would report it.
		Rider().SendMessage("OnCollisionEnter2D", new Collision2D(rock.GetComponent<BoxCollider2D>()));
		Assert.Equal(1, bike.holded);
		Assert.Null(bike.PhChar.transform.parent);
		Assert.True(bike.GetComponent<Rigidbody2D>().isKinematic);
		Assert.False(bike.bike3d_col.GetComponent<Rigidbody>().isKinematic);
		Assert.False(rock.GetComponent<BoxCollider2D>().enabled);
		Assert.True(rock.GetComponent<BoxCollider>().enabled);
		Assert.Same(bike.Hipp.transform, SmoothFollowCs.mee.player);
		Assert.Equal(0.3f, Time.timeScale);
		// 0.6 s at 0.3 is 0.18 s of game time
		Time.Advance(0.6f);
		Assert.Equal(0.3f, Time.timeScale);
		// 0.1 s more is five frames, and by their end the slow motion is over and the scale is
		// back to 1.
		Time.Advance(0.1f);
		Assert.Equal(1, Time.timeScale);
		// Game time since the hit is now between 1.78 and 1.88 s, depending on how many of the
		// last five frames still ran at 0.3, so the fail page must still be shut.
		Time.Advance(1.6f);
		Assert.False(FailPageOpen());
		// These 15 frames take game time to between 2.08 and 2.18 s, past the two-second wait.
		Time.Advance(0.3f);
		Assert.True(FailPageOpen());
		Assert.Equal(1, GameController.totalFails);
		// The fourth fail text must show the 250 passed to Addcash at the start.
		Assert.Equal("250", GameController.Instance.Levelfailtexts[3].text);
	}

	[Fact]
	public void BombUnderFrontWheelBlowsUpBikeWithoutSlowMotion()
	{
		StartLevel();
		GameObject bomb = GameMainScene.Child(null, "Mine", 0.7f, -0.9f);
		bomb.tag = "Bomb";
		bomb.AddComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.2f);
		// One 0.02 s frame runs exactly one FixedUpdate and Physics.Step, and that must be enough
		// for the bomb's box below the front wheel to wreck the bike.
		Time.Advance(0.02f);
		Assert.Equal(1, RBike.obj.holded);
		Assert.False(RBike.obj.bike3d_col.GetComponent<Rigidbody>().isKinematic);
		// Unlike the rock, a bomb leaves the time scale at 1.
		Assert.Equal(1, Time.timeScale);
		Time.Advance(2.1f);
		Assert.True(FailPageOpen());
	}

	[Fact]
	public void SpikeThrowsRiderUpAndBackAndWreckForward()
	{
		StartLevel();
		RBike bike = RBike.obj;
		bike.Spike();
		Assert.Equal(1, bike.holded);
		Assert.False(bike.rightLeg.activeSelf);
		Vector3 hips = bike.Hipp.GetComponent<Rigidbody>().velocity;
		Assert.True(hips.y > 0 && hips.x < 0);
		Assert.True(bike.bike3d_col.GetComponent<Rigidbody>().velocity.x > 0);
	}

	[Fact]
	public void WaterTriggerWrecksBikeButFansAndOtherTriggersDoNot()
	{
		StartLevel();
		GameObject fan = GameMainScene.Child(null, "Fan", 100, 0);
		fan.tag = "Fan";
		// The fan and the coin sit at x 100, away from the bike, so only these messages reach the
		// rider, and neither may wreck it.
		Rider().SendMessage("OnCollisionEnter2D", new Collision2D(fan.AddComponent<BoxCollider2D>()));
		Rider().SendMessage("OnTriggerEnter2D", GameMainScene.Child(null, "Coin", 100, 0).AddComponent<BoxCollider2D>());
		Assert.Equal(0, RBike.obj.holded);
		Rider().SendMessage("OnTriggerEnter2D", GameMainScene.Child(null, "waterTrigger", 100, 0).AddComponent<BoxCollider2D>());
		Assert.Equal(1, RBike.obj.holded);
		Assert.Equal(1, Time.timeScale);
		Time.Advance(2.1f);
		Assert.True(FailPageOpen());
	}

	[Fact]
	public void HeadHitShowsResetButtonAndStopsBikeControl()
	{
		StartLevel();
		GameObject reset = GameMainScene.Child(null, "ResetButton");
		reset.SetActive(false);
		PlayerTrigger head = GameMainScene.Child(RBike.obj.AnChar, "Head").AddComponent<PlayerTrigger>();
		head.resetButton = reset;
		head.BikeRef = RBike.obj.gameObject;
		head.SendMessage("OnCollisionEnter", new Collision(GameObject.Find("Rock").GetComponent<BoxCollider>()));
		Assert.True(reset.activeSelf);
		// A touch held on the forward control for 0.5 s (25 frames) must leave the bike standing
		// still, and the head hit itself leaves holded at 0.
		Input.touches = new[] { GameMainScene.TouchOn("ForwardInput") };
		Time.Advance(0.5f);
		Assert.Equal(0, RBike.obj.GetComponent<Rigidbody2D>().velocity.x);
		Assert.Equal(0, RBike.obj.holded);
	}
}
