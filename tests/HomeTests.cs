/*
 * Drives the home scene, scene 0, through its buttons. It checks the menu panels, the saved coin
 * balance, the sound toggle, the loads into the garage and the levels, and that background music
 * is never duplicated.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class HomeTests : Play {

	static int Music () {
		// Counts audio sources on objects tagged BGSound. The tests expect 1 after every trip
		// between home and garage, so a second copy of the music would show up as 2.
		return UnityEngine.Object.FindObjectsOfType<AudioSource> ().Count (a => a.gameObject.tag == "BGSound");
	}

	[Fact]
	public void HomeOpensWithBalanceAndOneMusic () {
		Load (0);
		// The coin value is written after the scene has loaded, and the balance text is expected
		// to read 700 one frame later.
		PlayerPrefs.SetInt ("Coin", 700);
		Wait (Frame);
		Assert.True (On ("Home"));
		Assert.False (On ("Level"));
		Assert.False (On ("Loading"));
		Assert.Equal ("700", Text ("Coin"));
		Assert.Equal (1, Music ());
		Press ("Cars");
		Wait (0.1f);
		Press ("Back");
		Wait (0.1f);
		Assert.Equal (0, Application.loadedLevel);
		Assert.Equal (1, Music ());
		Press ("Cars");
		Wait (Frame);
		Assert.Equal (1, Application.loadedLevel);
		Assert.Equal (1, Music ());
	}

	[Fact]
	public void SoundOnOffPausesAudioAndShowsIcon () {
		Load (0);
		// Three toggles, an odd count, leave Sound at 1 with audio paused. The captured console
		// output must hold a single click line, not one per press.
		string printed = Printed (() => { Press ("SoundOnOff"); Press ("SoundOnOff"); Press ("SoundOnOff"); });
		Assert.Equal ("AudioSource Click plays", printed.Trim ());
		Wait (Frame);
		Assert.Equal (1, PlayerPrefs.GetInt ("Sound"));
		Assert.True (AudioListener.pause);
		Assert.True (On ("SoundIcon"));
		Press ("SoundOnOff");
		Wait (Frame);
		Assert.Equal (0, PlayerPrefs.GetInt ("Sound"));
		Assert.False (AudioListener.pause);
		Assert.False (On ("SoundIcon"));
	}

	[Fact]
	public void PlayShowsLevelsAndBackReturns () {
		Load (0);
		Press ("Play");
		Assert.False (On ("Home"));
		Assert.True (On ("Level"));
		Press ("Back");
		Assert.True (On ("Home"));
		Assert.False (On ("Level"));
	}

	[Fact]
	public void LevelPressLoadsLevelBehindFillingBar () {
		Load (0);
		Press ("LevelPress", 2);
		Assert.Equal (2, PlayerPrefs.GetInt ("LevelNumber"));
		Assert.True (On ("Loading"));
		Wait (Frame);
		Assert.Equal (2, Application.loadedLevel);
		Wait (0.5f);
		// Half a second after the level has loaded, the bar text is expected to read exactly 51%.
		Assert.Equal ("Loading 51%", Text ("LoadingText"));
		Wait (0.5f);
		Assert.Null (Get ("Loading"));
	}

	[Fact]
	public void CarsKeepsLoadingAndMusicIntoGarage () {
		Load (0);
		Press ("Cars");
		Assert.True (On ("Loading"));
		Wait (Frame);
		Assert.Equal (1, Application.loadedLevel);
		Assert.True (On ("Loading"));
		Assert.Equal (1, Music ());
	}

	[Fact]
	public void LoadingNeverRemovesItselfInHome () {
		Load (0);
		Press ("Cars");
		Wait (0.1f);
		Press ("Back");
		Wait (2);
		Assert.Equal (0, Application.loadedLevel);
		// Back in scene 0, the Loading text has reached 100% but the object can still be found,
		// unlike in a level, where Get returns null.
		Assert.Equal ("Loading 100%", Text ("LoadingText"));
	}
}
