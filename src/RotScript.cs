using UnityEngine;

public class RotScript : MonoBehaviour {

	public float speed;

	void Update () {
		// Turns about the local X axis by 100 degrees a second for each unit of speed, so a speed
		// of 0 holds it still.
		transform.localRotation = transform.localRotation * Quaternion.Euler (speed * 100 * Time.deltaTime, 0, 0);
	}
}
