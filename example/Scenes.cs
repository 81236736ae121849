// The host's part, played by Unity in the game: the three scenes' objects with their scripts and
// the fields they use wired (no art), and the player's input as button presses, time and triggers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene in code and turns the example's commands into the calls that a player's input
/// would make.
/// </summary>
public static class Scenes {

	// The UI objects that the example prints after each command.
	public static readonly List<GameObject> ui = new List<GameObject> ();

	public static void Register () {
		// The index in this array is the build index: Home 0, Garage 1, Level 2. LoadLevelAsync by
		// name looks names up here, so this must run before the first LoadLevel.
		Application.levels = new (string, Action)[] { ("Home", Home), ("Garage", Garage), ("Level", Level) };
	}

	// Runs frames of 1/60 s of unscaled time.
	public static void Wait (float seconds) {
		// The bound rounds to whole frames, so 1.4 s runs 84 frames and 0.2 s runs 12. Math.Round
		// rounds to even, so 1/120 s runs none. With a Time.timeScale of 0 the frames still run
		// but no scaled time passes.
		for (int i = 0; i < Math.Round (seconds * 60); i++)
			Application.Frame (1 / 60f);
	}

	// The active bicycle enters the named object's trigger; there is no physics to do it.
	public static void Trigger (string name) {
		// FindGameObjectWithTag gives the first active object tagged Player, and SendMessage hands
		// its Collider to OnTriggerEnter on every component of the named object. With no active
		// player, GetComponent is called on null and throws.
		GameObject.Find (name).SendMessage ("OnTriggerEnter", GameObject.FindGameObjectWithTag ("Player").GetComponent<Collider> ());
	}

	// As a button's On Click: the public method on the first active script that has one.
	public static bool Press (string method, string number = null) {
		// Scripts come in scene order, each active object followed by its components, so the first
		// script that declares the method wins. DeclaredOnly keeps inherited methods such as
		// StartCoroutine from matching.
		foreach (MonoBehaviour script in UnityEngine.Object.FindObjectsOfType<MonoBehaviour> ()) {
			MethodInfo m = script.GetType ().GetMethod (method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
			if (m == null)
				continue;
			ParameterInfo[] parameters = m.GetParameters ();
			// Only the first parameter is filled, from number in the invariant culture, so
			// "LevelPress 0" passes the int 0. A missing number for a value-type parameter makes
			// ChangeType throw before Invoke.
			m.Invoke (script, parameters.Length == 0 ? null : new[] { Convert.ChangeType (number, parameters [0].ParameterType, CultureInfo.InvariantCulture) });
			return true;
		}
		return false;
	}

	static GameObject Make (string name, Transform parent = null, float x = 0, float y = 0, float z = 0) {
		GameObject go = new GameObject (name);
		// Setting the parent moves the object from the roots into the parent's children, and the
		// position is set afterwards, so x, y and z are world coordinates.
		go.transform.parent = parent;
		go.transform.position = new Vector3 (x, y, z);
		return go;
	}

	static T Add<T> (string name, Transform parent) where T : Component, new () {
		return Make (name, parent).AddComponent<T> ();
	}

	/// <summary>
	/// Awake waits until the scene is built and then runs only for active objects, so an inactive
	/// panel wakes when something activates it.
	/// </summary>
	static GameObject Panel (string name, Transform parent = null, bool active = true) {
		GameObject go = Make (name, parent);
		go.SetActive (active);
		ui.Add (go);
		return go;
	}

	static Text Label (string name, Transform parent = null) {
		return Panel (name, parent).AddComponent<Text> ();
	}

	static void Home () {
		HomeCanvasScript home = Make ("Canvas").AddComponent<HomeCanvasScript> ();
		Transform canvas = home.transform;
		home.Home = Panel ("Home", canvas);
		home.Level = Panel ("Level", canvas);
		home.sound = Panel ("SoundIcon", canvas);
		home.cointext = Label ("Coin", canvas);
		home.clicksound = Add<AudioSource> ("Click", canvas);
		// A prefab stays out of the roots, so Find and FindObjectsOfType miss it until Instantiate
		// copies it in with its tag and its AudioSource.
		home.BGSound = GameObject.Prefab ("BGSound");
		home.BGSound.tag = "BGSound";
		home.BGSound.AddComponent<AudioSource> ();
		// A root object, so that DontDestroyOnLoad keeps it.
		home.loading = Panel ("Loading");
		LoadingScript loading = home.loading.AddComponent<LoadingScript> ();
		loading.bar = Panel ("Bar", loading.transform).AddComponent<Image> ();
		loading.P_Bar = Label ("LoadingText", loading.transform);
	}

	static void Garage () {
		BuyBicycleScript garage = Make ("Garage").AddComponent<BuyBicycleScript> ();
		Transform canvas = garage.transform;
		garage.Bicycles = new GameObject[5];
		for (int i = 0; i < 5; i++)
			garage.Bicycles [i] = Panel ("Bicycle" + i);
		garage.Purchase = Add<AudioSource> ("Purchase", canvas);
		garage.click = Add<AudioSource> ("Click", canvas);
		garage.buyBtn = Panel ("Buy", canvas);
		garage.buyText = Label ("Price", garage.buyBtn.transform);
		garage.selectBtn = Panel ("Select", canvas);
		garage.cointext = Label ("Coin", canvas);
		garage.warning = Panel ("Warning", canvas);
		garage.purchasewarning = Panel ("PurchaseWarning", canvas);
	}

	static void Level () {
		GameManager game = Make ("GameManager").AddComponent<GameManager> ();
		game.players = new GameObject[5];
		for (int i = 0; i < 5; i++)
			game.players [i] = Bicycle ("Bicycle" + i);
		game.Spwanpoint = new Transform[3];
		for (int i = 0; i < 3; i++) {
			// Spawn 0 is at the origin turned 0 degrees, spawn 1 at (100, 0, 50) turned 90, and
			// spawn 2 at (200, 0, 100) turned 180.
			game.Spwanpoint [i] = Make ("Spawn" + i, null, 100 * i, 0, 50 * i).transform;
			game.Spwanpoint [i].rotation = Quaternion.Euler (0, 90 * i, 0);
		}
		// Inactive, so its JoyStickScript gets neither Awake nor Update until SetActive(true)
		// wakes it.
		game.JS = Panel ("JoyStick", null, false);
		game.JS.AddComponent<JoyStickScript> ();
		game.windPowericon = Panel ("WindIcon", null, false);
		game.windPowerText = Label ("Wind");
		game.timertext = Label ("Timer");

		CanvasManager canvas = Make ("CanvasManager").AddComponent<CanvasManager> ();
		canvas.pausebtn = Panel ("PauseButton", canvas.transform);
		canvas.pausemenu = Panel ("PauseMenu", canvas.transform, false);
		canvas.gameovermenu = Panel ("GameOverMenu", canvas.transform, false);
		canvas.levelcompletemenu = Panel ("LevelCompleteMenu", canvas.transform, false);
		canvas.timetext = Label ("Time", canvas.levelcompletemenu.transform);
		canvas.Cointext = Label ("Reward", canvas.levelcompletemenu.transform);
		canvas.totalCointext = Label ("TotalCoin", canvas.levelcompletemenu.transform);

		// Both triggers sit at z 500, and the trigger command reaches them by these names.
		foreach (string name in new[] { "GameOver", "LevelComplete" }) {
			GameObject trigger = Make (name, null, 0, 0, 500);
			trigger.AddComponent<Collider> ();
			trigger.AddComponent<TriggerScript> ();
		}
		SoundManager sound = Make ("SoundManager").AddComponent<SoundManager> ();
		sound.bgsound = Add<AudioSource> ("LevelMusic", sound.transform);
		sound.Seawave = Add<AudioSource> ("Seawave", sound.transform);
		Transform camera = Make ("Camera", null, 0, 5, -10).transform;
		camera.gameObject.AddComponent<BRAVELINSmoothFollow> ();

		EditorPathScript path = Make ("Path").AddComponent<EditorPathScript> ();
		for (int i = 0; i < 4; i++)
			Make ("Waypoint" + i, path.transform, i == 1 || i == 2 ? 30 : 0, 0, i / 2 * 30);
		// The editor draws the gizmos, which fills the path's list of waypoints.
		path.gameObject.SendMessage ("OnDrawGizmos");
		PathFollowToScriptEditor line = Make ("CarLine").AddComponent<PathFollowToScriptEditor> ();
		line.mode = PathFollowToScriptEditor.Mode.Line;
		line.pathtofollow = path;
		PathFollowToScriptEditor random = Make ("CarRandom").AddComponent<PathFollowToScriptEditor> ();
		random.mode = PathFollowToScriptEditor.Mode.Random;
		random.pathtofollow = path;
		GameObject driver = Make ("Driver", random.transform);
		driver.AddComponent<SkinnedMeshRenderer> ();
		driver.AddComponent<PlayerBodySelectScript> ().mat = new[] { new Material { name = "Skin0" }, new Material { name = "Skin1" }, new Material { name = "Skin2" } };

		DisOnScript tree = Make ("Tree", null, 0, 0, 20).AddComponent<DisOnScript> ();
		Make ("Leaves", tree.transform);
		tree.main = camera;
		Make ("Sign").AddComponent<FixPosScript> ();
	}

	static GameObject Bicycle (string name) {
		GameObject bike = Make (name);
		bike.tag = "Player";
		bike.AddComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
		bike.AddComponent<Collider> ();
		Make ("Follow", bike.transform, 0, 1, 0);
		PlayerScript player = bike.AddComponent<PlayerScript> ();
		player.ps1 = Add<ParticleSystem> ("Dust1", bike.transform);
		player.ps2 = Add<ParticleSystem> ("Dust2", bike.transform);
		player.ps3 = Add<ParticleSystem> ("Dust3", bike.transform);
		player.ps4 = Add<ParticleSystem> ("Dust4", bike.transform);
		GameObject rider = Make ("Rider", bike.transform);
		// The Animator shares the object with PlayerControllerScript, so each frame also sends
		// OnAnimatorIK to that script.
		rider.AddComponent<Animator> ();
		PlayerControllerScript controller = rider.AddComponent<PlayerControllerScript> ();
		controller.bike = bike.transform;
		controller.pendalPoint = Add<RotScript> ("PedalPoint", bike.transform).transform;
		controller.pendal = Add<RotScript> ("Pedal", bike.transform).transform;
		string[] targets = { "LookAtpoint", "SpinePoint", "ChestPoint", "LeftHandPos", "RightHandPos", "LeftFootPos", "RightFootPos" };
		for (int i = 0; i < targets.Length; i++)
			typeof (PlayerControllerScript).GetField (targets [i]).SetValue (controller, Make (targets [i], bike.transform, i, 1, 0).transform);
		// Every bicycle starts inactive, so its scripts don't wake and FindGameObjectWithTag skips
		// it until it is activated.
		bike.SetActive (false);
		return bike;
	}
}
