/*
 * Draws, in the editor only, a gizmo line through this object's direct children in hierarchy
 * order. It rebuilds the paths list each time, and other scripts read that list as waypoints.
 */
using UnityEngine;
using System.Collections.Generic;

public class EditorPathScript : MonoBehaviour {

	//********************************************
	//local variabled

	Transform[] TheArray;

	//********************************************
	//variabled declaration

	public Design design;
	public Color raycolor = Color.white;
	public List<Transform> paths = new List<Transform> ();
	public float sizes = 1f;


	void OnDrawGizmos ()
	{
		Gizmos.color = raycolor;
		// GetComponentInChildren checks this object first, so this returns the object's own
		// transform, and the foreach goes over its direct children.
		Transform pathtransform = GetComponentInChildren<Transform> ();
		paths.Clear ();

		foreach (Transform path in pathtransform) {
			if (path != transform) {
				paths.Add (path);
			}
		}

		for (int i = 0; i < paths.Count; i++) {
			Vector3 position = paths [i].position;

			// Markers are drawn only from the second point on, so the first waypoint gets a line
			// end but no sphere or cube. Choosing None draws lines only.
			if (i > 0) {
				Vector3 previous = paths [i - 1].position;
				Gizmos.DrawLine (previous, position);

				if (design == Design.Spare) {
					Gizmos.DrawSphere(position, sizes);
				}else if(design == Design.Cube){
					Gizmos.DrawCube(position , Vector3.one);
				}
			}
		}
	}

	public enum Design {
		Spare, Cube , None
	}
}
