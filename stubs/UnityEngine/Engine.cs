// Stand-in for the Unity engine, not Unity's code: time, the frame loop, scene loading, saved
// preferences and gizmos, which print one line per shape as the plainest renderer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine {

	public static class Time {

		public static float timeScale = 1;
		internal static float time;

		public static float deltaTime { get; internal set; }

		public static int frameCount { get; internal set; }
	}

	public static class Application {

		// Stand-in only: the scene builders by build index, handed in by the host program.
		public static (string name, Action build)[] levels;
		static int? pending;

		public static int loadedLevel { get; private set; }

		public static void LoadLevelAsync (int index) {
			pending = index;
		}

		public static void LoadLevelAsync (string name) {
			pending = Array.FindIndex (levels, level => level.name == name);
		}

		// Stand-in only: destroys the scene's objects but those kept by DontDestroyOnLoad, builds
		// the scene and then runs the Awake of everything in it.
		public static void LoadLevel (int index) {
			pending = null;
			foreach (GameObject go in GameObject.roots.ToList ())
				if (!go.kept)
					Object.Destroy (go);
			loadedLevel = index;
			GameObject.building = true;
			levels [index].build ();
			GameObject.building = false;
			foreach (GameObject go in GameObject.roots.ToList ())
				go.Wake ();
		}

		// Stand-in only: one frame of step unscaled seconds, as the engine's player loop runs it.
		public static void Frame (float step) {
			Time.frameCount++;
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			MonoBehaviour[] scripts = Object.FindObjectsOfType<MonoBehaviour> ();
			foreach (MonoBehaviour script in Running (scripts).Where (s => !s.started).ToList ()) {
				script.started = true;
				script.Message ("Start");
			}
			Send (scripts, "FixedUpdate");
			Send (scripts, "Update");
			MonoBehaviour.RunCoroutines ();
			Send (scripts, "LateUpdate");
			Send (scripts.Where (s => s.GetComponent<Animator> () != null), "OnAnimatorIK");
			if (pending != null)
				LoadLevel (pending.Value);
		}

		static IEnumerable<MonoBehaviour> Running (IEnumerable<MonoBehaviour> scripts) {
			return scripts.Where (s => s && s.gameObject.activeInHierarchy);
		}

		static void Send (IEnumerable<MonoBehaviour> scripts, string message) {
			foreach (MonoBehaviour script in Running (scripts))
				script.Message (message);
		}
	}

	// Kept in a plain text file in the working directory and read back on the next start.
	public static class PlayerPrefs {

		const string path = "PlayerPrefs.txt";
		static Dictionary<string, int> prefs = File.Exists (path)
			? File.ReadAllLines (path).Select (line => line.Split ('=')).ToDictionary (pair => pair [0], pair => int.Parse (pair [1]))
			: new Dictionary<string, int> ();

		public static int GetInt (string key) {
			return prefs.GetValueOrDefault (key);
		}

		public static void SetInt (string key, int value) {
			prefs [key] = value;
			Save ();
		}

		public static void DeleteAll () {
			prefs.Clear ();
			Save ();
		}

		static void Save () {
			File.WriteAllLines (path, prefs.Select (pair => pair.Key + "=" + pair.Value));
		}
	}

	public static class Screen {
		public static int sleepTimeout;
	}

	public class WaitForSeconds {

		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public static class Gizmos {

		public static Color color;

		public static void DrawLine (Vector3 from, Vector3 to) {
			Console.WriteLine ("Gizmos line " + from + " " + to + " " + color);
		}

		public static void DrawSphere (Vector3 center, float radius) {
			Console.WriteLine ("Gizmos sphere " + center + " radius " + radius + " " + color);
		}

		public static void DrawCube (Vector3 center, Vector3 size) {
			Console.WriteLine ("Gizmos cube " + center + " size " + size + " " + color);
		}
	}
}
