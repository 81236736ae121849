using UnityEngine;

public class PlayerBodySelectScript : MonoBehaviour {

	//********************************************
	//local variabled
	SkinnedMeshRenderer rend;

	//********************************************
	//variabled declaration
	public Material[] mat;

	// Use this for initialization
	void Start () {

		rend = GetComponent<SkinnedMeshRenderer> ();
		// Integer Range excludes the maximum, so any material can be picked. The mat array must
		// not be empty.
		rend.material = mat [Random.Range (0, mat.Length)];
	}

}
