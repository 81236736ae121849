/*
 * Checks a riding level, reached either by loading scene 2 directly or through the home menu's
 * LevelPress. Each test advances simulated time and then checks the bicycle spawn and release,
 * wind gusts, joystick input, pause, restart and exits, and the end-of-level triggers and rewards.
 * It also covers camera follow, leaf culling, the sign, waypoint paths, traffic, and rider
 * animation and dust. Game and Bicycle reach the GameManager and its player transform, while Near
 * accepts a float within 0.05 either side of the expected value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Play {

	static GameManager Game () {
		return Get<GameManager> ();
	}

	static Transform Bicycle () {
		return Game ().player.transform;
	}

	static void Near (float expected, float actual) {
		Assert.InRange (actual, expected - 0.05f, expected + 0.05f);
	}

	[Fact]
	public void BicycleWaitsAtSpawnThenPlayStarts () {
		Load (0);
		Press ("LevelPress", 1);
		// At 2.9 s the bicycle is still frozen at its spawn point facing 90 degrees, with the
		// joystick hidden. By 3.1 s it is free and the joystick shows.
		Wait (2.9f);
		Assert.Equal ("(100.00, 0.00, 50.00)", Bicycle ().position.ToString ());
		Near (90, Bicycle ().eulerAngles.y);
		Assert.False (On ("JoyStick"));
		Assert.Equal (RigidbodyConstraints.FreezeAll, Bicycle ().GetComponent<Rigidbody> ().constraints);
		Wait (0.2f);
		Assert.True (On ("JoyStick"));
		Assert.Equal (RigidbodyConstraints.None, Bicycle ().GetComponent<Rigidbody> ().constraints);
		// After 62 more seconds the timer should read minutes and seconds as 01 : 02.
		Wait (62);
		Assert.Equal ("01 : 02", Text ("Timer"));
	}

	[Fact]
	public void GustsShowAndPushTheBicycleSideways () {
		Load (2);
		// At 13.1 s into scene 2 a gust is expected. The icon shows only for positive wind, and
		// the label shows the wind's size to two decimals.
		Wait (13.1f);
		float wind = Game ().WindPower;
		Assert.Equal (wind > 0, On ("WindIcon"));
		Assert.Equal (Math.Abs (wind).ToString ("0.00"), Text ("Wind"));
		float x = Bicycle ().position.x;
		Wait (1);
		// Over one second the bicycle's x moves by the wind value. For example, a wind of 1.50
		// from x 100 gives about 101.50.
		Near (x + wind, Bicycle ().position.x);
	}

	[Fact]
	public void NegativeWindHidesTheIcon () {
		Load (2);
		Game ().maxtime = 0;
		Wait (3.1f);
		// Steps one frame at a time until WindPower is negative, then expects the icon hidden and
		// the label to show the magnitude.
		while (Game ().WindPower >= 0)
			Wait (Frame);
		Assert.False (On ("WindIcon"));
		Assert.Equal ((-Game ().WindPower).ToString ("0.00"), Text ("Wind"));
	}

	[Fact]
	public void JoyStickGrowsWhileHeldAndEasesBack () {
		Load (2);
		Wait (3.1f);
		// Both inputs are zeroed so the three presses each way start from rest. After half a
		// second the axes sit near 0.05 and -0.05, and once released they ease back to within
		// 0.005 of zero without crossing it.
		JoyStickScript.InputX = JoyStickScript.InputZ = 0;
		for (int i = 0; i < 3; i++) {
			Press ("LeftRightPress", 1);
			Press ("AccBreakPress", -1);
		}
		Wait (0.5f);
		Near (0.05f, JoyStickScript.InputX);
		Near (-0.05f, JoyStickScript.InputZ);
		Press ("LeftRightUp");
		Press ("AccBreakUp");
		Wait (1);
		Assert.InRange (JoyStickScript.InputX, 0, 0.005f);
		Assert.InRange (JoyStickScript.InputZ, -0.005f, 0);
	}

	[Fact]
	public void PauseStopsTimeUntilResume () {
		Load (2);
		Press ("PauseBtn");
		Assert.False (On ("PauseButton"));
		Assert.True (On ("PauseMenu"));
		// Five seconds while paused must leave the joystick hidden and the timer text unset. After
		// Resume, the joystick takes about 3.1 s to appear, as it does at a fresh start.
		Wait (5);
		Assert.False (On ("JoyStick"));
		Assert.Null (Text ("Timer"));
		Press ("Resume");
		Assert.True (On ("PauseButton"));
		Assert.False (On ("PauseMenu"));
		Wait (3.1f);
		Assert.True (On ("JoyStick"));
	}

	[Fact]
	public void RestartReloadsTheLevelWithTimeRunning () {
		Load (2);
		Wait (4);
		Press ("PauseBtn");
		Press ("Restart");
		Wait (Frame);
		Assert.Equal (2, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (0, Game ().gametime);
		Assert.False (On ("PauseMenu"));
	}

	[Fact]
	public void OnlyThePlayerEndsTheGameAtGameOver () {
		Load (2);
		// A collider that is not the player entering GameOver must not open the menu, while
		// Scenes.Trigger must open it.
		Get ("GameOver").SendMessage ("OnTriggerEnter", Get ("LevelComplete").GetComponent<Collider> ());
		Assert.False (On ("GameOverMenu"));
		Scenes.Trigger ("GameOver");
		Assert.True (On ("GameOverMenu"));
	}

	[Fact]
	public void LevelCompletePaysOnceAndUnlocksTheNext () {
		Load (0);
		PlayerPrefs.SetInt ("Coin", 100);
		Press ("LevelPress", 1);
		// Level 1 is entered from home with 100 coins. Completing it pays 4000, giving a total of
		// 4100, unlocks level 2 and freezes the timer at 00 : 01.
		Wait (4.5f);
		Scenes.Trigger ("LevelComplete");
		Wait (1);
		string timer = Text ("Timer");
		Wait (1);
		Assert.Equal (timer, Text ("Timer"));
		Assert.True (On ("LevelCompleteMenu"));
		Assert.Equal (4100, PlayerPrefs.GetInt ("Coin"));
		Assert.Equal (2, PlayerPrefs.GetInt ("UnlockLevel"));
		Assert.Equal ("Time           : 00 : 01", Text ("Time"));
		Assert.Equal ("Coin           : 4000", Text ("Reward"));
		Assert.Equal ("Total Coin : 4100", Text ("TotalCoin"));
	}

	[Fact]
	public void UnlockLevelNeverGoesDown () {
		Load (2);
		// UnlockLevel already at 5 stays at 5 after completing a lower level, so completion only
		// ever raises it.
		PlayerPrefs.SetInt ("UnlockLevel", 5);
		Scenes.Trigger ("LevelComplete");
		Wait (Frame);
		Assert.Equal (5, PlayerPrefs.GetInt ("UnlockLevel"));
	}

	[Fact]
	public void NextAndMenuLeaveForHomeWithTimeRunning () {
		Load (2);
		Press ("PauseBtn");
		Press ("Next");
		Wait (Frame);
		// Next sets the Next flag to 1 and returns to scene 0 with timeScale back at 1, even when
		// pressed from the pause menu.
		Assert.Equal (1, PlayerPrefs.GetInt ("Next"));
		Assert.Equal (0, Application.loadedLevel);
		Assert.Equal (1, Time.timeScale);
		Load (2);
		Press ("Menu");
		Wait (Frame);
		Assert.Equal (0, Application.loadedLevel);
	}

	[Fact]
	public void LevelRemovesTheMenuMusic () {
		Load (0);
		Press ("Cars");
		Wait (0.1f);
		Press ("Back");
		Wait (0.1f);
		// Going home, to the garage and back keeps one BGSound object, while entering a level
		// removes it.
		Assert.NotNull (GameObject.FindGameObjectWithTag ("BGSound"));
		Press ("LevelPress", 0);
		Wait (Frame);
		Assert.Equal (2, Application.loadedLevel);
		Assert.Null (GameObject.FindGameObjectWithTag ("BGSound"));
	}

	[Fact]
	public void CameraFollowsFromBehindAndAboveDamped () {
		Load (2);
		Wait (3.1f);
		Bicycle ().position = new Vector3 (0, 10, 50);
		Transform camera = Get ("Camera").transform;
		Wait (Frame);
		// Straight after the bicycle jumps to (0, 10, 50), the damped camera is only part way,
		// with y between 6 and 15. It settles 10 behind and 6 above, pitched down about 26.57
		// degrees, whose tangent is 0.5.
		Assert.InRange (camera.position.y, 6, 15);
		Wait (5);
		Assert.Equal ("(0.00, 16.00, 40.00)", camera.position.ToString ());
		Near (26.57f, camera.eulerAngles.x);
		Near (0, camera.eulerAngles.y);
	}

	[Fact]
	public void LeavesShowOnlyNearTheCamera () {
		Load (2);
		Wait (Frame);
		Assert.True (On ("Leaves"));
		Get ("Tree").transform.position = new Vector3 (0, 0, 200);
		// Setting i to Time.frameCount % 5 fixes the frame on which the leaves are rechecked. They
		// are still on after four frames and off after the fifth, once the tree is 200 units away.
		Get<DisOnScript> ().i = Time.frameCount % 5;
		Wait (4 * Frame);
		Assert.True (On ("Leaves"));
		Wait (Frame);
		Assert.False (On ("Leaves"));
	}

	[Fact]
	public void SignIsSetUprightEveryFourthFrame () {
		Load (2);
		Transform sign = Get ("Sign").transform;
		sign.rotation = Quaternion.Euler (30, 40, 50);
		Wait (4 * Frame);
		// Within four frames the sign keeps its 30 degree tilt about x, while its y and z rotation
		// return to 0.
		Assert.Equal ("(30.00, 0.00, 0.00)", sign.eulerAngles.ToString ());
	}

	[Fact]
	public void PathCollectsWaypointsAndDrawsThem () {
		Load (2);
		EditorPathScript path = Get<EditorPathScript> ();
		Assert.Equal (new[] { "Waypoint0", "Waypoint1", "Waypoint2", "Waypoint3" }, path.paths.Select (p => p.name));
		path.design = EditorPathScript.Design.Cube;
		// With the cube design, four waypoints draw three connecting lines and three cubes, six
		// gizmo lines in all.
		string[] drawn = Printed (() => path.gameObject.SendMessage ("OnDrawGizmos")).Split ('\n', StringSplitOptions.RemoveEmptyEntries);
		Assert.Equal (3, drawn.Count (line => line.StartsWith ("Gizmos line")));
		Assert.Equal (3, drawn.Count (line => line.StartsWith ("Gizmos cube")));
		Assert.Equal (6, drawn.Length);
	}

	[Fact]
	public void TrafficDrivesItsPath () {
		Load (2);
		PathFollowToScriptEditor line = Get ("CarLine").GetComponent<PathFollowToScriptEditor> ();
		PathFollowToScriptEditor random = Get ("CarRandom").GetComponent<PathFollowToScriptEditor> ();
		List<int> lineTargets = new List<int> { 0 }, randomTargets = new List<int> ();
		// 3600 frames is one simulated minute. The line car must visit targets 0, 1, 2, 3 and then
		// wrap to 0, 1, while the random car only has to reach more than one id.
		for (int i = 0; i < 60 * 60; i++) {
			Wait (Frame);
			if (line.currentwaypointid != lineTargets.Last ())
				lineTargets.Add (line.currentwaypointid);
			randomTargets.Add (random.currentwaypointid);
		}
		Assert.Equal (new[] { 0, 1, 2, 3, 0, 1 }, lineTargets.Take (6));
		Assert.True (randomTargets.Distinct ().Count () > 1);
	}

	[Fact]
	public void LineModeLoopsFromLastToFirst () {
		Load (2);
		PathFollowToScriptEditor line = Get ("CarLine").GetComponent<PathFollowToScriptEditor> ();
		// Placing the car on the last waypoint makes it wrap to id 0 within one frame.
		line.currentwaypointid = 3;
		line.transform.position = Get ("Waypoint3").transform.position;
		Wait (Frame);
		Assert.Equal (0, line.currentwaypointid);
	}

	[Fact]
	public void RiderGetsOneOfItsMaterials () {
		Load (2);
		PlayerBodySelectScript rider = Get<PlayerBodySelectScript> ();
		Assert.Contains (rider.GetComponent<SkinnedMeshRenderer> ().material, rider.mat);
	}

	[Fact]
	public void PedalsSpinWithSpeedAndIKHoldsTheTargets () {
		Load (2);
		PlayerControllerScript rider = Get<PlayerControllerScript> ();
		Quaternion still = rider.pendal.localRotation;
		Wait (0.5f);
		Assert.Equal (still, rider.pendal.localRotation);
		// While the bicycle stands still the pedals do not turn. After one second at 0.5 units a
		// second along z, the pedal speed is about 0.5 and the crank about 50 degrees about x.
		Bicycle ().GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0.5f);
		Wait (1);
		Near (0.5f, rider.pendal.GetComponent<RotScript> ().speed);
		Near (50, rider.pendal.localRotation.eulerAngles.x);
		Animator anim = rider.GetComponent<Animator> ();
		Assert.Equal (rider.LookAtpoint.position, anim.lookAtPosition);
		Assert.Equal (rider.ChestPoint.localRotation, anim.boneLocalRotations [HumanBodyBones.Chest]);
		Assert.Equal (rider.SpinePoint.localRotation, anim.boneLocalRotations [HumanBodyBones.Spine]);
		Assert.Equal (rider.LeftHandPos.position, anim.ikPositions [AvatarIKGoal.LeftHand]);
		Assert.Equal (rider.RightHandPos.position, anim.ikPositions [AvatarIKGoal.RightHand]);
		Assert.Equal (rider.LeftFootPos.position, anim.ikPositions [AvatarIKGoal.LeftFoot]);
		Assert.Equal (rider.RightFootPos.position, anim.ikPositions [AvatarIKGoal.RightFoot]);
	}

	[Fact]
	public void DustOnlyFromThreeUnitsASecond () {
		Load (2);
		PlayerScript player = Bicycle ().GetComponent<PlayerScript> ();
		Rigidbody body = player.GetComponent<Rigidbody> ();
		// At 3 units a second all four dust systems allow 1000 particles, and at 2.9 they allow 0.
		body.velocity = new Vector3 (0, 0, 3);
		Wait (Frame);
		Assert.Equal (new[] { 1000, 1000, 1000, 1000 }, new[] { player.ps1, player.ps2, player.ps3, player.ps4 }.Select (p => p.maxParticles));
		body.velocity = new Vector3 (0, 0, 2.9f);
		Wait (Frame);
		Assert.Equal (new[] { 0, 0, 0, 0 }, new[] { player.ps1, player.ps2, player.ps3, player.ps4 }.Select (p => p.maxParticles));
	}
}
