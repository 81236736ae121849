/*
 * Holds the level's background and sea-wave audio sources behind a lazily created singleton. On
 * Awake it destroys any object tagged BGSound, which removes the home-menu music that
 * HomeCanvasScript.Cars carried over.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public AudioSource bgsound;
	public AudioSource Seawave;

	private static SoundManager _instance;

	public static SoundManager Instance
	{
		get {
			if (_instance == null)
			{
				GameObject container = new GameObject ("SoundManager");
				container.AddComponent<SoundManager> ();
			}
			return _instance;
		}
	}
	void Awake() {
		_instance = this;

		// Finds the object twice. Only the first object with that tag is destroyed.
		if(GameObject.FindGameObjectWithTag("BGSound"))
			Destroy (GameObject.FindGameObjectWithTag("BGSound"));
	}

}
