/*
 * Reacts to the Player tag based on this trigger's own object name. A trigger named "GameOver"
 * opens the game-over menu, and one named "LevelComplete" opens the level-complete menu.
 */
using UnityEngine;

public class TriggerScript : MonoBehaviour {



	public void OnTriggerEnter (Collider other) {
		if(other.gameObject.tag == "Player"){
			if (name == "GameOver") {
				CanvasManager.Instance.gameovermenu.SetActive (true);
			} 
		}

		if(other.gameObject.tag == "Player"){
			if (name == "LevelComplete") {
				// Showing this panel is enough, because CanvasManager.Update sees it is active and
				// pays the reward.
				CanvasManager.Instance.levelcompletemenu.SetActive (true);
			} 
		}

	}

}
