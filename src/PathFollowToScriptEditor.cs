/*
 * Moves the object forward at a constant speed while it slerps its heading toward a waypoint taken
 * from pathtofollow.paths. In Line mode it visits the waypoints in order and loops. In Random mode
 * it picks a new random waypoint when it reaches one, and also about every 5 seconds, using the
 * waiting flag set by randomchangeroad.
 */
using UnityEngine;
using System.Collections;

public class PathFollowToScriptEditor : MonoBehaviour {

	//********************************************
	//variabled declaration

	public Mode mode;
	public EditorPathScript pathtofollow;
	public int currentwaypointid = 0;

	public float speed = 5;
	public float rotationspeed = 1;
	public float reachdistance = 5;
	Vector3 last_position;
	Vector3 current_position;

	int waiting;

	void Start ()
	{
		if (mode == Mode.Random) {
			currentwaypointid = Random.Range (0, pathtofollow.paths.Count);
		}
	}


	void FixedUpdate ()
	{
		// The distance is measured before this step's move, so arrival is judged one step late.
		float distance = Vector3.Distance (pathtofollow.paths [currentwaypointid].position ,transform.position);
		transform.Translate (0,0,speed * Time.deltaTime);

		var rotation = Quaternion.LookRotation (pathtofollow.paths [currentwaypointid].position - transform.position);
		transform.rotation = Quaternion.Slerp (transform.rotation , rotation , Time.deltaTime * rotationspeed);

		// Starting the coroutine sets waiting to 1 at once, so the next random switch happens only
		// after its 5-second wait ends.
		if (mode == Mode.Random && waiting == 0) {
			StartCoroutine (randomchangeroad ());
			currentwaypointid = Random.Range (0, pathtofollow.paths.Count);
		}



		if (distance <= reachdistance) {
			if (mode == Mode.Random) {
				currentwaypointid = Random.Range (0, pathtofollow.paths.Count);
			}else if (mode == Mode.Line)
			{
				currentwaypointid++;
				// Wraps back to the first waypoint after the last one, so the path loops.
				if (currentwaypointid == pathtofollow.paths.Count) {
					currentwaypointid = 0;
				}
			}
		}

	}

	IEnumerator randomchangeroad () {
		waiting = 1;
		yield return new WaitForSeconds (5);
		waiting = 0;
	}

	public enum Mode
	{
		Random,
		Line
	}
}
