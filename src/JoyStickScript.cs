/*
 * Holds steering (InputX) and throttle or brake (InputZ) as static values shared by all instances.
 * While a button is held, each press call moves the value toward i. Once it is released, Update
 * eases the value back to 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class JoyStickScript : MonoBehaviour {
	
	public static float InputX;
	public static float InputZ;

	public bool sidePress;
	public bool movePress;

	public void Update () {

		if (sidePress == false) {
			// At 60 fps the factor is about 0.05, so about 5% of the value is removed each frame.
			InputX = Mathf.Lerp (InputX, 0, Time.deltaTime * 3);
		}
		if (movePress == false) {
			InputZ = Mathf.Lerp (InputZ, 0, Time.deltaTime * 3);
		}

	}


	public void LeftRightPress (float i) { 
		sidePress = true;
		// The value only grows while it is strictly between -1 and 1, so one last step can go
		// slightly past 1.
		if (InputX < 1 && InputX > -1) {
			InputX += Time.deltaTime * i;
		}
	}

	public void LeftRightUp () {
		sidePress = false;
	}

	public void AccBreakPress (float i) {
		movePress = true;
		if (InputZ < 1 && InputZ > -1) {
			InputZ += Time.deltaTime * i;
		}
	}

	public void AccBreakUp () {
		movePress = false;
	}

}
