// The start: loads scene 0, then reads commands a line at a time (wait SECONDS, trigger NAME,
// show NAME, or METHOD [NUMBER] for a button) and prints the scene's UI after each.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

Scenes.Register ();
Application.LoadLevel (0);
Application.Frame (1 / 60f);
string line;
while ((line = Console.ReadLine ()) != null) {
	string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
	if (words.Length == 0)
		continue;
	string argument = words.Length > 1 ? words [1] : null;
	GameObject go = argument == null ? null : GameObject.Find (argument);
	try {
		if (words [0] == "wait") {
			Scenes.Wait (float.Parse (argument, CultureInfo.InvariantCulture));
		} else if (words [0] == "trigger" && go) {
			Scenes.Trigger (argument);
		} else if (words [0] == "show" && go) {
			Console.WriteLine (go.name + (go.activeInHierarchy ? " on" : " off") + " at " + go.transform.position + " turned " + go.transform.eulerAngles);
		} else if (!Scenes.Press (words [0], argument)) {
			Console.WriteLine ("Nothing in this scene has " + line);
			continue;
		}
	} catch (Exception e) {
		Console.WriteLine (e.InnerException ?? e);
	}
	Console.WriteLine ("Level " + Application.loadedLevel);
	Scenes.ui.RemoveAll (ui => !ui);
	foreach (GameObject ui in Scenes.ui) {
		Text text = ui.GetComponent<Text> ();
		Console.WriteLine ("  " + ui.name + (ui.activeInHierarchy ? " on" : " off") + (text ? ": " + text.text : ""));
	}
}
