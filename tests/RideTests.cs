/*
 * Drives the riding part of Game_Main through touches on named input buttons: throttle, brake,
 * lean, air stunts, extra force and booster, savepoints, the AI opponent, follow cameras and pinch
 * zoom. Most tests start with StartLevel, which builds the scene and runs past the countdown; a
 * touch set in Input.touches stays held across Time.Advance calls until it is replaced. Opponent
 * assembles an AI bike by hand under an inactive root, so every field is filled in before the root
 * is switched on. Pose reads the rider animator's current state on layer 0.
 */
using UnityEngine;
using Xunit;

public class RideTests : SceneTest
{
	static Touch[] On(string button)
	{
		return new[] { GameMainScene.TouchOn(button) };
	}

	static bool Pose(string name)
	{
		return RBike.obj.AnChar.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName(name);
	}

	[Fact]
	public void ThrottleSpeedsBikeUpToCapAndSwitchesEngineSoundAtThree()
	{
		StartLevel();
		SoundManager sound = SoundManager.obj;
		Rigidbody2D body = RBike.obj.GetComponent<Rigidbody2D>();
		// At rest the engine plays the first clip; once speed passes 3 it must switch to the
		// second clip, and braking below 3 switches it back.
		Assert.Same(sound.bikeClips[0], sound.bikeSource.clip);
		Input.touches = On("ForwardInput");
		Time.Advance(0.5f);
		Assert.True(body.velocity.x > 3);
		Assert.Equal(0, body.velocity.y, 3);
		Assert.Same(sound.bikeClips[1], sound.bikeSource.clip);
		Assert.True(Pose("RidePose"));
		Time.Advance(2);
		// After 2.5 s of throttle the speed sits exactly at the cap of 17.
		Assert.Equal(17, body.velocity.x);
		Assert.True(RBike.obj.transform.position.x > 20);
		Input.touches = On("BackwardInput");
		Time.Advance(0.5f);
		Assert.True(body.velocity.x < 3);
		Assert.Same(sound.bikeClips[0], sound.bikeSource.clip);
	}

	[Fact]
	public void LeanTouchesTiltBikeAndRider()
	{
		StartLevel();
		Input.touches = On("RightLean");
		Time.Advance(0.3f);
		Assert.True(Pose("LeanForward"));
		// A right lean tilts the bike backward through 0 to an angle between 270 and 359; a left
		// lean must tilt it between 1 and 90.
		Assert.InRange(RBike.obj.transform.eulerAngles.z, 270, 359);
		Input.touches = On("LeftLean");
		Time.Advance(1);
		Assert.True(Pose("LeanBackWard"));
		Assert.InRange(RBike.obj.transform.eulerAngles.z, 1, 90);
	}

	[Fact]
	public void FullTurnInAirCountsStuntOnLanding()
	{
		StartLevel();
		// Raising the bike 5 units puts it in the air for the whole three-second lean.
		RBike.obj.transform.position = new Vector3(0, 5, 0);
		Input.touches = On("LeftLean");
		// 3 per step at full lean: 3 s in the air track a little over 360
		Time.Advance(3);
		Assert.Equal(0, RBike.Totalstunts);
		Input.touches = new Touch[0];
		// Moving the bike back to the ground counts as a landing, and the full turn made in the
		// air is counted one frame later.
		RBike.obj.transform.position = Vector3.zero;
		Time.Advance(0.02f);
		Assert.Equal(1, RBike.Totalstunts);
	}

	[Fact]
	public void BoosterAndExtraForcePushHarderButSpeedStaysCapped()
	{
		StartLevel();
		Rigidbody2D body = RBike.obj.GetComponent<Rigidbody2D>();
		Input.touches = On("ForwardInput");
		Time.Advance(0.4f);
		// The gain over 0.1 s of plain throttle, measured before the cap, is the baseline that
		// extra force and booster must each beat by half again.
		float v = body.velocity.x;
		Time.Advance(0.1f);
		float plain = body.velocity.x - v;
		RBike.obj.AddExtraForce(2600, 0.1f);
		v = body.velocity.x;
		Time.Advance(0.1f);
		Assert.True(body.velocity.x - v > 1.5f * plain);
		RBike.obj.SetBoosterForce();
		v = body.velocity.x;
		Time.Advance(0.1f);
		Assert.True(body.velocity.x - v > 1.5f * plain);
		// After these pushes, one second of travel must still cover 17 units within 0.01, so
		// neither push lifts the speed above the cap.
		Time.Advance(0.5f);
		float x = RBike.obj.transform.position.x;
		Time.Advance(1);
		Assert.InRange(RBike.obj.transform.position.x - x, 16.99f, 17.01f);
	}

	/// <summary>
	/// A savepoint at (5, 2, 0) places the bike there; Vector3.one, also the base class default, is
	/// the marker for no savepoint and leaves the bike at the start (0, 0).
	/// </summary>
	[Theory]
	[InlineData(5f, 2f, 0f, 5f, 2f)]
	[InlineData(1f, 1f, 1f, 0f, 0f)]
	public void SavepointPlacesBikeAtStartUnlessItIsTheMarker(float x, float y, float z, float bikeX, float bikeY)
	{
		GameController.savepoint = new Vector3(x, y, z);
		GameMainScene.Build();
		Time.Advance(0.02f);
		Assert.Equal(new Vector3(bikeX, bikeY, 0), RBike.obj.transform.position);
	}

	static RBikeOpponent Opponent()
	{
		var root = new GameObject("Opponents");
		root.SetActive(false);
		GameObject bike = GameMainScene.Child(root, "OpponentBike", -20, 0);
		bike.AddComponent<Rigidbody2D>().mass = 80;
		RBikeOpponent o = bike.AddComponent<RBikeOpponent>();
		o.COM = GameMainScene.Child(bike, "COM", 0, -0.2f).transform;
		o.frontwheel = GameMainScene.Wheel(bike, "FrontWheel", 0.7f);
		o.backwheel = GameMainScene.Wheel(bike, "BackWheel", -0.7f);
		o.FSuspension = GameMainScene.Child(bike, "FSuspension", 0.6f, -0.3f);
		o.BWheelRod = GameMainScene.Child(bike, "BWheelRod", -0.3f, -0.4f);
		o.PhChar = GameMainScene.Child(bike, "Ragdoll", 0, 0.6f);
		o.Hipp = GameMainScene.Child(o.PhChar, "Hips001");
		o.Hipp.AddComponent<Rigidbody>();
		// One Limb object stands in for all four limb fields, and only the right leg gets a hinge
		// joint.
		o.rightLeg = o.leftleg = o.righthand = o.lefthand = GameMainScene.Child(o.Hipp, "Limb");
		o.rightLeg.AddComponent<HingeJoint>();
		o.bike3d_col = GameMainScene.Child(bike, "Bike3D");
		o.bike3d_col.AddComponent<Rigidbody>().isKinematic = true;
		o.oppPic = GameMainScene.Child(bike, "OppPic").AddComponent<SkinnedMeshRenderer>();
		GameObject rider = GameMainScene.Child(bike, "RiderBody", 0, 0.6f);
		// The tag, 2D collider and collision tester let the rider report a crash when the test
		// sends a collision message to it.
		rider.tag = "Opponent";
		rider.AddComponent<BoxCollider2D>();
		rider.AddComponent<RCollisionTester>();
		root.SetActive(true);
		return o;
	}

	[Fact]
	public void OpponentThrottlesFourSecondsAfterStartAndRides()
	{
		StartLevel();
		RBikeOpponent ai = Opponent();
		// At 3.9 s after StartLevel the opponent is still at x -20; a second later it must be
		// moving faster than 3.
		Time.Advance(3.9f);
		Assert.Equal(-20, ai.transform.position.x, 3);
		Time.Advance(1);
		Assert.True(ai.GetComponent<Rigidbody2D>().velocity.x > 3);
		Assert.True(ai.transform.position.x > -19);
	}

	[Fact]
	public void OpponentCrashRespawnsAboveSafePointOnlyInMultiplayer()
	{
		StartLevel();
		RBikeOpponent ai = Opponent();
		ai.Safepoint_op = new Vector3(-30, 1, 0);
		RCollisionTester rider = ai.GetComponentsInChildren<RCollisionTester>()[0];
		// The collision is built from the Rock collider of the built scene and sent straight to
		// the rider's tester.
		var crash = new Collision2D(GameObject.Find("Rock").GetComponent<BoxCollider2D>());
		rider.SendMessage("OnCollisionEnter2D", crash);
		// Outside multiplayer a crash leaves the opponent where it was.
		Time.Advance(0.5f);
		Assert.Equal(new Vector3(-20, 0, 0), ai.transform.position);
		Menu_BikeMaster.IsMultiPlayer = true;
		// In multiplayer the opponent stays put for 0.1 s, then by 0.3 s it sits 2 above its safe
		// point, (-30, 1) becoming (-30, 3), and rides on past -28.
		rider.SendMessage("OnCollisionEnter2D", crash);
		Time.Advance(0.1f);
		Assert.Equal(new Vector3(-20, 0, 0), ai.transform.position);
		Time.Advance(0.2f);
		Assert.Equal(new Vector3(-30, 3, 0), ai.transform.position);
		Time.Advance(0.5f);
		Assert.True(ai.transform.position.x > -28);
		// The opponent's crash must leave the player's holded value at 0.
		Assert.Equal(0, RBike.obj.holded);
		Menu_BikeMaster.IsMultiPlayer = false;
	}

	[Fact]
	public void CamerasFollowRidingBikeAndLKeyTogglesLongView()
	{
		StartLevel();
		Transform bike = RBike.obj.transform;
		Transform main = Camera.main.transform;
		Camfollow far = new GameObject("FarCamera").AddComponent<Camfollow>();
		RCamFollow near = new GameObject("NearCamera").AddComponent<RCamFollow>();
		near.transform.position = new Vector3(0, 0, -20);
		near.Target = bike;
		Input.touches = On("ForwardInput");
		// One L press sets the far camera to its long distance of 15; a second press sets it back
		// to 6.
		PartsTests.Press(KeyCode.L);
		Time.Advance(4);
		Assert.Equal(15, far.distance);
		Assert.InRange(Back(far.transform, bike), 14, 17);
		Assert.InRange(main.position.x, bike.position.x - 8, bike.position.x);
		// The near camera, started at z -20, must settle 5 units from the bike at z -5.
		Assert.Equal(5, Vector3.Distance(near.transform.position, bike.position), 1);
		Assert.Equal(-5, near.transform.position.z, 1);
		PartsTests.Press(KeyCode.L);
		Time.Advance(4);
		Assert.Equal(6, far.distance);
		Assert.InRange(Back(far.transform, bike), 5, 8);
	}

	/// <summary>
	/// Measures camera distance from the bike in the x–z plane only, so camera height does not
	/// count.
	/// </summary>
	static float Back(Transform cam, Transform bike)
	{
		return new Vector2(cam.position.x - bike.position.x, cam.position.z - bike.position.z).magnitude;
	}

	/// <summary>
	/// Two touches 200 pixels apart each move by spread in opposite directions, so a positive
	/// spread widens the pinch and a negative one narrows it.
	/// </summary>
	static Touch[] Pinch(float spread)
	{
		return new[]
		{
			new Touch { position = new Vector2(500, 300), deltaPosition = new Vector2(-spread, 0) },
			new Touch { position = new Vector2(700, 300), deltaPosition = new Vector2(spread, 0) }
		};
	}

	[Fact]
	public void PinchZoomStaysInLimitsAndWaitsWhileEditorPaused()
	{
		Camera cam = new GameObject("EditorCamera").AddComponent<Camera>();
		cam.gameObject.AddComponent<PinchZoom>()._camera = cam;
		cam.orthographic = true;
		Input.touches = Pinch(10);
		Time.Advance(0.02f);
		// In orthographic mode the widening pinch drives the size down to 0.1.
		Assert.Equal(0.1f, cam.orthographicSize);
		cam.orthographic = false;
		Time.Advance(0.02f);
		// In perspective mode the field of view is 50 after one frame and must stop at 45 after
		// more frames of widening.
		Assert.Equal(50, cam.fieldOfView, 3);
		Time.Advance(0.1f);
		Assert.Equal(45, cam.fieldOfView);
		Input.touches = Pinch(-10);
		// While the editor is paused, a narrowing pinch must leave the field of view at 45; once
		// unpaused it must reach 90.
		Editortarget.ispaused = true;
		Time.Advance(0.1f);
		Assert.Equal(45, cam.fieldOfView);
		Editortarget.ispaused = false;
		Time.Advance(0.2f);
		Assert.Equal(90, cam.fieldOfView);
	}
}
