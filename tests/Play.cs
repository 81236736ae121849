/*
 * Base class for the scene tests, with static helpers that reset the engine and load a scene,
 * advance simulated time, press named UI handlers, and read objects, activity and text by name.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class Play {

	/// <summary>
	/// One frame at 60 frames a second, so Wait(4 * Frame) advances four frames.
	/// </summary>
	protected const float Frame = 1 / 60f;

	// Starts from empty PlayerPrefs and the scene alone, without what earlier tests kept.
	protected static void Load (int scene) {
		// Destroying every object first stops objects kept from earlier tests, such as music, from
		// leaking into the next test.
		foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject> ())
			UnityEngine.Object.Destroy (go);
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		Scenes.Register ();
		Application.LoadLevel (scene);
		Wait (Frame);
	}

	protected static void Wait (float seconds) {
		Scenes.Wait (seconds);
	}

	protected static void Press (string method, object number = null) {
		// The test fails when Scenes.Press returns false. The optional number is passed on as a
		// string, or as null when omitted.
		Assert.True (Scenes.Press (method, number?.ToString ()));
	}

	protected static GameObject Get (string name) {
		return GameObject.Find (name);
	}

	protected static T Get<T> () where T : UnityEngine.Object {
		// Returns the first object found, and throws IndexOutOfRangeException when there is none.
		return UnityEngine.Object.FindObjectsOfType<T> () [0];
	}

	protected static bool On (string name) {
		return Get (name).activeInHierarchy;
	}

	protected static string Text (string name) {
		return Get (name).GetComponent<Text> ().text;
	}

	protected static string Printed (Action action) {
		// Console output goes to a buffer and is restored in finally, so a throwing action still
		// leaves Console.Out as it was.
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter ();
		Console.SetOut (printed);
		try {
			action ();
		} finally {
			Console.SetOut (console);
		}
		return printed.ToString ();
	}
}
