/*
 * Switches the in-game panels for pause, game over and level complete, and scales time for
 * pausing. While the level-complete panel is visible, GameComplete pays the reward and unlocks the
 * next level, and the rewarded flag keeps that to a single payout.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasManager : MonoBehaviour
{	//canvas list

	public GameObject menucanvas;
	public GameObject othercanvas;

	//Menu Canvas
	[Space(10)][Header("MenuCanvas")]
	public GameObject pausebtn;
	public GameObject pausemenu;
	public GameObject gameovermenu;
	public GameObject levelcompletemenu;

	//OtherCanvas
	[Space(10)][Header("OtherCanvas")]
	public Text Checkpointtext;

	//joystickCanvas
	[Space(10)][Header("joystickCanvas")]
    int rewarded;

	[Space(10)]public Text timetext;
	public Text Cointext;
	public Text totalCointext;

	//********************************************
	//calling methods

	private static CanvasManager _instance;

	/// <summary>
	/// Unity runs Awake during AddComponent, and Awake assigns _instance, so the getter returns the
	/// component it has just created.
	/// </summary>
	public static CanvasManager Instance
	{
		get {
			if (_instance == null)
			{
				GameObject container = new GameObject ("CanvasManager");
				container.AddComponent<CanvasManager> ();
			}
			return _instance;
		}
	}
	void Awake() {
		_instance = this;
	}


	void Update () {

		// TriggerScript only activates this panel, so the reward logic runs from here on the first
		// frame it is shown.
		if (levelcompletemenu.activeSelf) {
			GameComplete ();
		}
	}
		


	public void GameComplete () {
		levelcompletemenu.SetActive (true);
        if (rewarded == 0) {
            GameManager.Instance.play = false;
            // Unlocking never goes backwards: when playing level 3 with UnlockLevel 2 it becomes
            // 4, but with UnlockLevel 6 it stays 6.
            if (PlayerPrefs.GetInt("UnlockLevel") > PlayerPrefs.GetInt("LevelNumber")) {
                PlayerPrefs.SetInt("UnlockLevel", PlayerPrefs.GetInt("UnlockLevel"));
            } else {
                PlayerPrefs.SetInt("UnlockLevel", PlayerPrefs.GetInt("LevelNumber") + 1);
            }

            // For example, a gametime of 125.7 shows as "02 : 05".
            timetext.text = string.Format("Time           : {0:00} : {1:00}", (int)GameManager.Instance.gametime / 60, (int)GameManager.Instance.gametime % 60);
            Cointext.text = "Coin           : 4000";
            PlayerPrefs.SetInt("Coin" , PlayerPrefs.GetInt("Coin") + 4000);
            totalCointext.text = "Total Coin : " + PlayerPrefs.GetInt("Coin");
            rewarded = 1;
        }


	}

	public void PauseBtn () { 
		pausebtn.SetActive (false);
		pausemenu.SetActive (true);
		// A timeScale of 0 freezes physics and timed coroutines. Each way out of the pause menu
		// sets it back to 1.
		TimeSpeed (0);
	}
	public void Resume () {
		pausebtn.SetActive (true);
		pausemenu.SetActive (false);
		TimeSpeed (1);
	}
	public void Restart () {
		Application.LoadLevelAsync (Application.loadedLevel);
		StopAllCoroutines ();
		TimeSpeed (1);
	}
	public void Next () {
		PlayerPrefs.SetInt ("Next", 1);
		Application.LoadLevelAsync ("Home");
		StopAllCoroutines ();
		TimeSpeed (1);
	}
	public void Menu () {
		Application.LoadLevelAsync (0);
		StopAllCoroutines ();
		TimeSpeed (1);
	}

	public void TimeSpeed (float T){
		Time.timeScale = T;
	}
}
