/*
 * Fills a progress bar from 0 to 1 over 1/speed seconds, shows the percentage, and destroys its
 * own object when the bar is full outside scene 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingScript : MonoBehaviour {

	public Image bar;
	public Text P_Bar;
	public float i;

	public float speed = 1F;

	void Update () {

		i += Time.deltaTime * speed;

		// Image.fillAmount is clamped to 0..1, so writing it before clamping i cannot overfill the
		// bar.
		bar.fillAmount = i;
		if (i >= 1) {
			i = 1;
		}

		// For example, i = 0.456 shows "Loading 45%".
		P_Bar.text = "Loading " + ((int)(i * 100)).ToString() + "%";

		if (bar.fillAmount == 1 && Application.loadedLevel != 0) {
			Destroy (this.gameObject);
		}

	}
}
