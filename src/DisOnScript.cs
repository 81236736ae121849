/*
 * Switches the first child on when this object is within 40 units of main and off otherwise. It
 * checks only on frames where the frame count mod 5 equals i.
 */
using UnityEngine;

public class DisOnScript : MonoBehaviour {

	//********************************************
	//variabled declaration

	//game object declaration
	public Transform main;

	//********************************************
	//local variabled

	GameObject child;
	public int i;


	//********************************************
	//calling methods






	void Start () {
		child = transform.GetChild (0).gameObject;
	}

	void Update () {
		// i spreads the checks across frames. With i = 2 the check runs on frames 2, 7, 12 and so
		// on, so i must be between 0 and 4.
		if(Time.frameCount % 5 == i){
			if (Vector3.Distance (transform.position, main.position) < 40) {
				child.SetActive (true);
			} else {
				child.SetActive (false);
			}
		}
	}
}
