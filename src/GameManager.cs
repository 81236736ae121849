using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

	//********************************************
	//variabled declaration

	//game object declaration
    public GameObject[] players;
    public GameObject player;
	public GameObject menucanvas;
	public GameObject othercanvas;
	public GameObject JS;
	public GameObject sound;
	public Transform[] Spwanpoint;
	private static GameManager _instance;

	//********************************************
	//variabled declaration

	//local variabled
	public bool play;
	public GameObject windPowericon;
	public Text windPowerText;
	public float WindPower;
	float curtime;
	public float maxtime = 10;

	//********************************************
	//variabled declaration


	public Text timertext;
	public float gametime;


	//********************************************
	//calling methods
	public static GameManager Instance
	{
		get {
			if (_instance == null)
			{
				GameObject container = new GameObject ("GameManager");
				container.AddComponent<GameManager> ();
			}
			return _instance;
		}
	}
	void Awake() {
		_instance = this;
		play = false;

		Time.timeScale = 1;

        // The index saved by the garage picks the bicycle, so it must be a valid index into
        // players.
        player = players[PlayerPrefs.GetInt("Bicycle")];
        player.SetActive (true);

		curtime = maxtime;
	}



	void Start () {
		
		//players brith place

		player.transform.position = Spwanpoint [LevelManager.LevelNumber].position;
		player.transform.rotation = Spwanpoint [LevelManager.LevelNumber].rotation;

		StartCoroutine (GameStart ());

	}

	/// <summary>
	/// Play begins after three seconds. Rigidbody constraints are cleared only then, so the bicycle
	/// cannot move before that.
	/// </summary>
	IEnumerator GameStart () {
		//after 3second start the game
		yield return new WaitForSeconds (3);
		play = true;
		JS.SetActive (true);
		player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
	}

	void Update () {
		if (play) {

			windPowerStart ();
			gametime += Time.deltaTime;
			timertext.text = string.Format ("{0:00} : {1:00}", (int)gametime / 60, (int)gametime % 60);
		}

		// This runs even when play is false. WindPower is scaled by deltaTime once, so a wind of 5
		// moves the bicycle 5 units a second at any frame rate.
		player.transform.Translate (transform.right * WindPower * Time.deltaTime);

	}

	//wind power

	void windPowerStart () {
		// A new gust comes every maxtime seconds. The first one arrives only after a full maxtime
		// has passed.
		curtime -= Time.deltaTime;

		if (curtime < 0) {
			curtime = maxtime;
			// Integer Range excludes 100, so wind lies in -10.0 to 9.9 in steps of 0.1.
			WindPower = Random.Range (-100, 100) / 10.0f;
			// The icon shows only for positive wind; the text always shows the magnitude.
			windPowericon.SetActive (WindPower > 0);
			windPowerText.text = string.Format ("{0:0.00}" ,Mathf.Abs(WindPower));

		}

	}

}
