/*
 * Every fourth frame it resets the object's y and z rotation to zero and keeps only its tilt
 * around x.
 */
using UnityEngine;

public class FixPosScript : MonoBehaviour {



	void Update () {
		if (Time.frameCount % 4 == 0) {
			transform.rotation = Quaternion.Euler (transform.eulerAngles.x, 0,0) ;
		}
	}
}
