/*
 * Assembles the Game_Main scene entirely from code, as a host for the src scripts. It first
 * registers the level, fifteen bikes and the touch-control camera under Resources paths, so
 * scripts can load them by name. It then creates the scene root and hangs the managers, pages,
 * sounds and camera under it, filling the public fields they read. The pages start hidden and are
 * opened later by the scripts themselves. RegisterLevel reads
 * Missionselectionpage.Levelselectedbyuser, so the caller must choose the level before calling
 * Build.
 */
using UnityEngine;
using UnityEngine.UI;

// The host's part: the Game_Main scene as the editor holds it, and the prefabs the scripts load.
public static class GameMainScene
{
	// The bike's own colliders sit on Unity's Ignore Raycast layer, so its ground rays miss them.
	const int IgnoreRaycast = 2;

	/// <summary>
	/// The parent is set before localPosition, so x and y are relative to the parent. With a null
	/// parent the object stays at the root and x and y are world coordinates; z is always 0.
	/// </summary>
	public static GameObject Child(GameObject parent, string name, float x = 0, float y = 0)
	{
		var go = new GameObject(name);
		if (parent != null) go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	/// <summary>
	/// Names are 1-based: Many&lt;AudioClip&gt;(2, "Engine") gives Engine1 and Engine2. A count of
	/// 0 gives an empty array.
	/// </summary>
	public static T[] Many<T>(int count, string name) where T : Object, new()
	{
		var items = new T[count];
		for (int i = 0; i < count; i++) items[i] = new T { name = name + (i + 1) };
		return items;
	}

	public static Text Label(GameObject parent, string name)
	{
		return Child(parent, name).AddComponent<Text>();
	}

	// Level prefab: a long flat ground whose top is at y = -0.9, and an obstacle at x = 40.
	public static void RegisterLevel(int number)
	{
		var level = new GameObject("Level" + number);
		Resources.Register("Alllevels/Level" + number, level);
		// The box is centred at y = -1.4 with height 1, so its top is -1.4 + 0.5 = -0.9. Its width
		// of 4000 spans x from -2000 to 2000.
		var ground = Child(level, "Ground", 0, -1.4f).AddComponent<BoxCollider2D>();
		ground.size = new Vector2(4000, 1);
		var obstacle = Child(level, "Obstacle", 40, 0);
		// CollisionConverter.ConvertCollisionTo3D later swaps the Rock's colliders: the enabled 2D
		// box is turned off and the disabled 3D box is turned on.
		obstacle.AddComponent<CollisionConverter>();
		var rock = Child(Child(obstacle, "Parts"), "Rock");
		rock.AddComponent<BoxCollider2D>();
		rock.AddComponent<BoxCollider>().enabled = false;
	}

	// Bike prefab: 2D body and wheels, the animated rider, the ragdoll and the 3D crash body.
	public static void RegisterBike(int number)
	{
		var bike = new GameObject("Bike_" + number);
		// Each bike is registered under its own object name; Build registers Bike_1 through
		// Bike_15.
		Resources.Register("Bike_" + number, bike);
		bike.AddComponent<Rigidbody2D>().mass = 80;
		RBike r = bike.AddComponent<RBike>();
		r.COM = Child(bike, "COM", 0, -0.2f).transform;
		// The wheels sit at x = ±0.7, 0.5 below the bike's centre. Their joints are added on the
		// wheel objects themselves.
		r.frontwheel = Wheel(bike, "FrontWheel", 0.7f);
		r.backwheel = Wheel(bike, "BackWheel", -0.7f);
		r.frontwheeljoint = r.frontwheel.gameObject.AddComponent<WheelJoint2D>();
		r.backwheeljoint = r.backwheel.gameObject.AddComponent<WheelJoint2D>();
		r.FSuspension = Child(bike, "FSuspension", 0.6f, -0.3f);
		r.BWheelRod = Child(bike, "BWheelRod", -0.3f, -0.4f);
		r.BikeParent = bike;

		r.AnChar = Child(bike, "AnimatedRider", 0, 0.6f);
		r.AnChar.AddComponent<Animator>();
		r.AnChar.AddComponent<CharController>();
		var body = Child(r.AnChar, "RiderBody");
		// This is the same layer as the wheels, so the rider's collider does not block the bike's
		// ground rays either.
		body.layer = IgnoreRaycast;
		body.AddComponent<BoxCollider2D>().size = new Vector2(0.4f, 0.8f);
		// Program stages a crash by sending OnCollisionEnter2D to this component.
		body.AddComponent<RCollisionTester>();
		r.anim_helmet = Child(r.AnChar, "Helmet").AddComponent<SkinnedMeshRenderer>();
		r.anim_jacket = Child(r.AnChar, "Jacket").AddComponent<SkinnedMeshRenderer>();
		r.anim_pant = Child(r.AnChar, "Pant").AddComponent<SkinnedMeshRenderer>();

		r.PhChar = Child(bike, "Ragdoll", 0, 0.6f);
		r.Hipp = Child(r.PhChar, "Hips001");
		r.Hipp.AddComponent<Rigidbody>();
		r.Spineobj = Child(r.Hipp, "Spine", 0, 0.3f);
		r.Spineobj.AddComponent<Rigidbody>();
		r.rightLeg = Limb(r.Hipp, "RightLeg");
		r.leftleg = Limb(r.Hipp, "LeftLeg");
		r.righthand = Limb(r.Spineobj, "RightHand");
		r.lefthand = Limb(r.Spineobj, "LeftHand");
		// The hips carry both a 3D Rigidbody for the ragdoll and this kinematic 2D body.
		r.charbody = r.Hipp.AddComponent<Rigidbody2D>();
		r.charbody.isKinematic = true;
		r.ragdoll_helmet = Child(r.PhChar, "Helmet").AddComponent<SkinnedMeshRenderer>();
		r.ragdoll_jacket = Child(r.PhChar, "Jacket").AddComponent<SkinnedMeshRenderer>();
		r.ragdoll_pant = Child(r.PhChar, "Pant").AddComponent<SkinnedMeshRenderer>();

		r.bike3d_col = Child(bike, "Bike3D");
		r.bike3d_col.AddComponent<Rigidbody>().isKinematic = true;
		r.bike3d_col.AddComponent<BoxCollider>().size = new Vector3(1.8f, 1, 0.5f);
	}

	public static Rigidbody2D Wheel(GameObject bike, string name, float x)
	{
		// A radius of 0.35 at y = -0.5 puts the wheel's lowest point 0.85 below the bike's centre.
		var wheel = Child(bike, name, x, -0.5f);
		wheel.layer = IgnoreRaycast;
		wheel.AddComponent<CircleCollider2D>().radius = 0.35f;
		return wheel.AddComponent<Rigidbody2D>();
	}

	static GameObject Limb(GameObject parent, string name)
	{
		var limb = Child(parent, name);
		limb.AddComponent<HingeJoint>();
		limb.AddComponent<Rigidbody>();
		return limb;
	}

	// The touch controls: an orthographic camera far below the level, its buttons 10 in front.
	public static void RegisterControls()
	{
		var controls = new GameObject("UICamera(Controls)");
		Resources.Register("UICamera(Controls)", controls);
		// At y = -1000, the buttons this camera sees are far away from anything in the level.
		controls.transform.position = new Vector3(0, -1000, -10);
		controls.AddComponent<Camera>().orthographic = true;
		foreach (string button in new[] { "ForwardInput", "BackwardInput", "LeftLean", "RightLean", "LeanJoyStick" })
		{
			Vector2 at = Buttons(button);
			// A local z of 10 puts each button 10 units in front of the camera. FindChild then
			// looks up the new child by name to give it a 2 by 2 box collider.
			Child(controls, button).transform.localPosition = new Vector3(at.x, at.y, 10);
			controls.transform.FindChild(button).gameObject.AddComponent<BoxCollider>().size = new Vector3(2, 2, 1);
		}
	}

	static Vector2 Buttons(string button)
	{
		switch (button)
		{
			case "ForwardInput": return new Vector2(7, -3);
			case "BackwardInput": return new Vector2(4, -3);
			case "LeftLean": return new Vector2(-7, -3);
			case "RightLean": return new Vector2(-4, -3);
			// LeanJoyStick, and any unknown name, falls through to here and sits at the bottom
			// centre, (0, -3).
			default: return new Vector2(0, -3);
		}
	}

	// A touch on the named control, in screen pixels.
	public static Touch TouchOn(string button)
	{
		Vector2 at = Buttons(button);
		float aspect = (float)Screen.width / Screen.height;
		// Maps a position in the control camera's view to pixels, treating the view as 10 units
		// high and 10 × aspect wide about its centre. At 1920 × 1080 (aspect 1.778), ForwardInput
		// (7, -3) gives x = (7 / 8.89 + 1) / 2 × 1920 ≈ 1716 and y = (-3 / 5 + 1) / 2 × 1080 =
		// 216.
		return new Touch { position = new Vector2((at.x / (5 * aspect) + 1) / 2 * Screen.width, (at.y / 5 + 1) / 2 * Screen.height) };
	}

	// The sound manager with a source and blank clips for each sound it plays.
	public static SoundManager Sounds(GameObject parent)
	{
		// All six sources sit on one object. The clip counts bound the indices SoundManager
		// accepts: bike 0–1, ground 0–2, source1 0–1, source2 0–1, and only 0 for source3 and
		// music. A larger index throws.
		SoundManager sound = Child(parent, "SoundManager").AddComponent<SoundManager>();
		sound.musicSource = sound.gameObject.AddComponent<AudioSource>();
		sound.bikeSource = sound.gameObject.AddComponent<AudioSource>();
		sound.groundSource = sound.gameObject.AddComponent<AudioSource>();
		sound.source1 = sound.gameObject.AddComponent<AudioSource>();
		sound.source2 = sound.gameObject.AddComponent<AudioSource>();
		sound.source3 = sound.gameObject.AddComponent<AudioSource>();
		sound.musicClips = Many<AudioClip>(1, "Music");
		sound.bikeClips = Many<AudioClip>(2, "Engine");
		sound.groundClips = Many<AudioClip>(3, "Ground");
		sound.source1Clips = Many<AudioClip>(2, "Effect");
		sound.source2Clips = Many<AudioClip>(2, "Crash");
		sound.source3Clips = Many<AudioClip>(1, "Voice");
		return sound;
	}

	// Builds Game_Main inactive, sets the fields the Inspector holds, then activates it.
	public static GameObject Build()
	{
		// RegisterLevel reads Levelselectedbyuser, so the level must already be chosen when this
		// runs.
		Application.LoadLevel("Game_Main");
		RegisterLevel(Missionselectionpage.Levelselectedbyuser);
		// Fifteen bikes, matching the fifteen helmet, jacket and pant textures given to
		// BikeUpgrade below.
		for (int i = 1; i <= 15; i++) RegisterBike(i);
		RegisterControls();

		var scene = new GameObject("Game_Main");
		scene.SetActive(false);

		Child(scene, "AdManager").AddComponent<AdManager>();

		var pages = Child(scene, "Canvas");
		var fail = Child(pages, "LevelFailPage");
		// GameController.ShowLevelFialPage opens this page later, through levelFailScriptRef.
		fail.SetActive(false);
		LevelFail_BikeMaster failPage = fail.AddComponent<LevelFail_BikeMaster>();
		failPage.objectsType1 = new GameObject[0];
		failPage.objectsType2 = new GameObject[0];
		failPage.textToShow = Label(fail, "Message");
		var complete = Child(pages, "LevelCompletePage");
		complete.SetActive(false);
		LevelComplte_BikeMaster completePage = complete.AddComponent<LevelComplte_BikeMaster>();
		completePage.textToShow = Label(complete, "Message");
		completePage.canShare = Child(complete, "Share").AddComponent<Toggle>();
		completePage.dailyChallangeObject = Child(complete, "DailyChallange");
		var pause = Child(pages, "PausePage");
		pause.SetActive(false);
		pause.AddComponent<Pause_BikeMaster>();

		GameController controller = Child(scene, "GameController").AddComponent<GameController>();
		controller.Levelfailtexts = new Text[4];
		controller.Levelcompletetexts = new Text[4];
		// Each page gets four labels, Text0 to Text3. ShowLevelFialPage writes the player's cash
		// into Levelfailtexts[3], the last of them.
		for (int i = 0; i < 4; i++)
		{
			controller.Levelfailtexts[i] = Label(fail, "Text" + i);
			controller.Levelcompletetexts[i] = Label(complete, "Text" + i);
		}
		controller.levelFailScriptRef = failPage;

		Sounds(scene);

		loading load = Child(scene, "Loading").AddComponent<loading>();
		load.loadingScreen = Child(load.gameObject, "LoadingScreen");

		Child(scene, "LevelsManager").AddComponent<LevelsManager>();

		BikeUpgrade upgrade = Child(scene, "BikeUpgrade").AddComponent<BikeUpgrade>();
		// StartText sits directly under Canvas; Program finds it by this name to follow the
		// countdown.
		upgrade.StartText = Label(pages, "StartText");
		upgrade.Bikepositions = new[] { Child(scene, "BikePosition1", 0, 0), Child(scene, "BikePosition2", 10, 0) };
		upgrade.helmets = Many<Texture>(15, "Helmet");
		upgrade.jackets = Many<Texture>(15, "Jacket");
		upgrade.pants = Many<Texture>(15, "Pant");

		var cam = Child(scene, "Main Camera", 0, 3);
		cam.tag = "MainCamera";
		// This world position replaces the local (0, 3) that Child set and adds z = -8.
		// SmoothFollowCs has no player yet, so its LateUpdate leaves the camera where it is until
		// one is assigned.
		cam.transform.position = new Vector3(0, 3, -8);
		cam.AddComponent<Camera>();
		cam.AddComponent<SmoothFollowCs>();

		scene.SetActive(true);
		return scene;
	}
}
