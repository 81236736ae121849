/*
 * Controls the home screen's panels, the coin label and the sound toggle, and starts the scene
 * loads. Awake shows the Home panel. Play and Back switch between Home and the level list. Cars
 * and LevelPress show the loading panel and keep it alive with DontDestroyOnLoad while scene 1 or
 * scene 2 loads in the background.
 */
using UnityEngine;
using UnityEngine.UI;

public class HomeCanvasScript : MonoBehaviour {


	//pannel;
	public GameObject Home;
	public GameObject Level;
	public GameObject loading;
	public GameObject sound;
	public Text cointext;
	public AudioSource clicksound;
	public GameObject BGSound;
	GameObject BGSoundObject;

	// Use this for initialization
	public void Awake () {
		
		Time.timeScale = 1;

		Home.SetActive (true);
		Level.SetActive (false);
		loading.SetActive (false);

		if (PlayerPrefs.GetInt ("Sound") == 1) {
			sound.SetActive (true);
		} else {
			sound.SetActive (false);
		}

		// Creates the background music only if none tagged BGSound exists yet, so returning home
		// does not stack copies; either way BGSoundObject holds the music that Cars keeps.
		BGSoundObject = GameObject.FindGameObjectWithTag("BGSound");
		if(!BGSoundObject)
			BGSoundObject = Instantiate (BGSound);

	}

	public void SoundOnOff() {
		ClickSound ();
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			PlayerPrefs.SetInt ("Sound", 0);
		} else {
			PlayerPrefs.SetInt ("Sound", 1);		
		}

	}
	
	// Update is called once per frame
	public void Update () {

		cointext.text = PlayerPrefs.GetInt ("Coin").ToString ();

		if (PlayerPrefs.GetInt ("Sound") == 1) {
			// While the "Sound" pref is 1, all audio is paused and the sound object is shown. The
			// check repeats every frame, so a change from SoundOnOff takes effect on the next
			// frame.
			AudioListener.pause = true;
			sound.SetActive (true);
		} else {
			AudioListener.pause = false;
			sound.SetActive (false);
		}



	}

	public void Play () {
		ClickSound ();
		Home.SetActive (false);
		Level.SetActive (true);

	}

	public void Cars () {
		ClickSound ();
		Home.SetActive (false);
		loading.SetActive (true);
		// Keeping the loading panel alive lets LoadingScript finish its bar in the new scene and
		// then destroy it.
		DontDestroyOnLoad (loading);
		DontDestroyOnLoad (BGSoundObject);
		Application.LoadLevelAsync (1);
	}

	public void Back () {
		ClickSound ();
		Home.SetActive (true);
		Level.SetActive (false);
	}

	public void LevelPress (int i) {
		ClickSound ();
		// CanvasManager later reads this "LevelNumber" pref when it decides which level to unlock
		// next.
		PlayerPrefs.SetInt ("LevelNumber", i);
		Level.SetActive (false);
		loading.SetActive (true);
		DontDestroyOnLoad (loading);
		Application.LoadLevelAsync (2);
	}

	public void ClickSound () {
		// A press while the click sound is still playing does not restart it.
		if (!clicksound.isPlaying) {
			clicksound.Play ();
		}
	}

	/// <summary>
	/// Deletes every PlayerPrefs key, which resets coins, unlocked levels, bought bicycles and the
	/// sound setting.
	/// </summary>
	static void Custom () {
		PlayerPrefs.DeleteAll ();
	}

}
