/*
 * Tests small standalone components by adding each to an empty scene, setting its fields, then
 * advancing the clock or pressing a key. Press sets the key-down list for a single 0.02 s step and
 * then clears it, so a component sees the key on one frame only; RideTests reuses it. Expected
 * values come from simple arithmetic on the set inputs, such as rotation speed times elapsed time
 * or a 0.75 screen scale.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static GameMainScene;
using static GarageTests;

public class PartsTests : SceneTest
{
	internal static void Press(KeyCode key)
	{
		Input.keysDown = new[] { key };
		Time.Advance(0.02f);
		Input.keysDown = new KeyCode[0];
	}

	[Fact]
	public void FpsDisplayShowsSmoothedFrameTime()
	{
		var fps = Add<FPSDisplay>(null, "FPS");
		fps.Fpstxtt = fps.gameObject.AddComponent<Text>();
		Time.Advance(0.02f);
		// 2.0 ms is a tenth of the 20 ms frame, and 1 / 0.002 s gives the 500 fps shown.
		Assert.Equal("2.0 ms (500 fps)", fps.Fpstxtt.text);
	}

	[Fact]
	public void RotatorsTurnTheirObjects()
	{
		var a = Add<RALNEVAN.LowPolyCharacterPack.RotatorA>(null, "A");
		// At 90 degrees per second, 0.5 s turns A by 45; B is expected to reach the same 45 from
		// yy 45 at speed 2, since 45 × 2 × 0.5 = 45.
		a.rotationVector = new Vector3(0, 90, 0);
		var b = Add<rotateComponent>(null, "B");
		b.yy = 45;
		b.speed = 2;
		Time.Advance(0.5f);
		Assert.Equal(45, a.transform.eulerAngles.y, 2);
		Assert.Equal(45, b.transform.eulerAngles.y, 2);
	}

	[Fact]
	public void BlastGivesPiecesBodiesAfterOneSecond()
	{
		var blast = Add<enablerigids>(null, "Blaster");
		var wall = Child(null, "Wall");
		blast.blastobj = wall.transform;
		// The bricks' colliders start disabled so the later check shows that the blast switches
		// them on.
		foreach (GameObject piece in Kids(wall, "Brick", 2)) piece.AddComponent<BoxCollider>().enabled = false;
		blast.blasteffect = new GameObject("Blast").transform;
		Resources.Register("Blast", blast.blasteffect.gameObject);
		Press(KeyCode.Space);
		// Just under one second after the press no piece has a body yet; the bodies appear once
		// the full second has passed.
		Time.Advance(0.9f);
		Assert.Empty(wall.GetComponentsInChildren<Rigidbody>());
		Time.Advance(0.1f);
		Assert.Equal(2, wall.GetComponentsInChildren<Rigidbody>().Length);
		Assert.All(wall.GetComponentsInChildren<BoxCollider>(), c => Assert.True(c.enabled));
		Vector3 pushed = wall.GetComponentsInChildren<Rigidbody>()[1].velocity;
		// A second Space press is expected to double the second piece's velocity, which is the
		// size of one more push.
		Press(KeyCode.Space);
		Time.Advance(1);
		Assert.Equal(pushed * 2, wall.GetComponentsInChildren<Rigidbody>()[1].velocity);
	}

	[Fact]
	public void ClickPlacesPointWhereForwardRayHits()
	{
		// The shooter sits at z -5 looking along +z at a default box at the origin, whose near
		// face is at z -0.5, where the point clone must land.
		Add<createcubes>(null, "Shooter").transform.position = new Vector3(0, 0, -5);
		Add<BoxCollider>(null, "Board");
		Resources.Register("Point", new GameObject("Point"));
		Press(KeyCode.Mouse0);
		Assert.Equal(new Vector3(0, 0, -0.5f), GameObject.Find("Point(Clone)").transform.position);
	}

	[Fact]
	public void LayoutFitsAFourByThreeScreen()
	{
		// Screen height is static shared state, so the finally block restores 720 even if an
		// assertion fails.
		Screen.height = 960;
		try
		{
			var logo = Add<adjustToScreen>(null, "Logo");
			logo.transform.position = new Vector3(4, 1);
			var button = Add<GUITexture>(Child(null, "Panel"), "Button");
			button.pixelInset = new Rect(100, 10, 200, 50);
			button.gameObject.AddComponent<fittext>();
			Time.Advance(0.02f);
			// Every expected value is 0.75 of its start value: x 4 becomes 3, inset x 100 becomes
			// 75 and width 200 becomes 150.
			Assert.Equal(new Vector3(3, 1), logo.transform.position);
			Assert.Equal("Buttona_Panel", button.name);
			Assert.Equal(75, button.pixelInset.x, 3);
			Assert.Equal(150, button.pixelInset.width, 3);
		}
		finally
		{
			Screen.height = 720;
		}
	}

	[Fact]
	public void ReflectionCameraTargetsMirrorTexture()
	{
		var cam = Add<Camera>(null, "ReflectionCamera");
		cam.gameObject.AddComponent<ReflectionCameraControl>();
		MirrorReflection.m_ReflectionTexture = new RenderTexture();
		// OnPostRender is sent by hand, with no render pass, so the camera must take the static
		// reflection texture as its target.
		cam.SendMessage("OnPostRender");
		Assert.Same(MirrorReflection.m_ReflectionTexture, cam.targetTexture);
	}

	[Fact]
	public void CheckControllerStartClearsSelection()
	{
		checkController.gameObjectSelected = Add<checkController>(null, "Check").gameObject;
		Time.Advance(0.02f);
		Assert.Null(checkController.gameObjectSelected);
	}

	[Fact]
	public void DummyDifferenceIsAbsolute()
	{
		Assert.Equal(55m, Add<dummyClass>(null, "Dummy").FindDifference(13, 68));
	}
}
