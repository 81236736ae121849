using UnityEngine;

public static class LevelManager {

	// The level chosen on the home screen, which HomeCanvasScript.LevelPress stores.
	public static int LevelNumber {
		get { return PlayerPrefs.GetInt ("LevelNumber"); }
	}

}
