/*
 * Drives one scripted run against the scene that GameMainScene.Build assembles, advancing time by
 * hand and printing what the scripts change. It waits for the countdown, holds the forward control
 * for three seconds, forces a collision with the level's rock, then waits for the fail page and
 * reads the results from the scripts' static state.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

// Starts level 1 of Game_Main and plays it as a player would: countdown, throttle, crash, fail page.
public static class Program
{
	public static void Main()
	{
		Missionselectionpage.Levelselectedbyuser = 1;
		GameObject scene = GameMainScene.Build();
		Text startText = GameObject.Find("StartText").GetComponent<Text>();
		Console.WriteLine("Level 1 loaded; bike " + RBike.obj.name + " at " + RBike.obj.transform.position);

		string shown = startText.text;
		// At most 300 steps of 0.02 s, which is six seconds; the loop also stops as soon as
		// StartText is switched off.
		for (int frame = 0; frame < 300 && startText.gameObject.activeSelf; frame++)
		{
			Time.Advance(0.02f);
			if (startText.text != shown) Console.WriteLine("Countdown: " + (shown = startText.text));
		}
		Console.WriteLine("Game running: " + !BikeUpgrade.IsGamePaused);

		Input.touches = new[] { GameMainScene.TouchOn("ForwardInput") };
		Rigidbody2D body = RBike.obj.GetComponent<Rigidbody2D>();
		for (int second = 1; second <= 3; second++)
		{
			Time.Advance(1f);
			Console.WriteLine(string.Format("Throttle {0} s: bike x {1:F1}, speed {2:F1}", second, RBike.obj.transform.position.x, body.velocity.magnitude));
		}
		Input.touches = new Touch[0];

		GameObject rock = GameObject.Find("Rock");
		// The RiderBody's tester is the only RCollisionTester under the bike. It receives the
		// Rock's 2D box as the other collider.
		RBike.obj.GetComponentsInChildren<RCollisionTester>()[0].SendMessage("OnCollisionEnter2D", new Collision2D(rock.GetComponent<BoxCollider2D>()));
		Console.WriteLine("Crash: rider is a ragdoll " + (RBike.obj.holded == 1) + ", time scale " + Time.timeScale);

		LevelFail_BikeMaster failPage = GameController.Instance.levelFailScriptRef;
		float waited = 0;
		// Polls in 0.1 s steps for up to about 10 s.
		while (!failPage.gameObject.activeSelf && waited < 10)
		{
			Time.Advance(0.1f);
			waited += 0.1f;
		}
		Console.WriteLine(string.Format("Level fail page open: {0} after {1:F1} s; fails {2}; coins shown {3}", failPage.gameObject.activeSelf, waited, GameController.totalFails, GameController.Instance.Levelfailtexts[3].text));
	}
}
