// Plays Unity's part for Hunting Game: builds each scene's objects, runs the frames, takes typed commands as the keyboard and mouse, and prints what OnGUI draws as text.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program {

	const string commands = "Commands: click CAPTION | type N TEXT | key NAME | axis NAME VALUE | mouse X Y | fire | wait SECONDS | look";

	public static void Main () {
		Run (Console.In, Console.Out);
	}

	public static void Run (TextReader input, TextWriter output) {
		Console.SetOut (output);
		GameObject.scene.Clear ();
		Input.axes.Clear ();
		Application.scenes = new Action[] { Menu<ProfileScreen>, () => { }, () => { }, () => { }, Menu<MainMenuScreen>, Menu<PastHighScoresScreen> };
		Application.LoadLevel (0);
		Frames (2);
		string shown = "";
		for (string line = ""; line != null; line = input.ReadLine ()) {
			try {
				Command (line);
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
				output.WriteLine (commands);
			}
			string screen = "== level " + Application.loadedLevel + " ==" + string.Concat (GUI.drawn.Select (text => "\n" + text));
			if (screen != shown)
				output.WriteLine (shown = screen);
		}
	}

	static void Command (string line) {
		string[] word = line.Split (' ');
		string rest = line.Substring (Math.Min (line.Length, word[0].Length + 1));
		switch (word[0]) {
		case "":
			return;
		case "click":
			GUI.click = rest;
			break;
		case "type":
			GUI.typed[int.Parse (word[1])] = rest.Substring (Math.Min (rest.Length, word[1].Length + 1));
			break;
		case "key":
			Input.keyDown = rest;
			break;
		case "axis":
			Input.axes[word[1]] = Number (word[2]);
			break;
		case "mouse":
			Input.mousePosition = new Vector3 (Number (word[1]), Number (word[2]), 0);
			break;
		case "fire":
			Input.buttonDown = 0;
			break;
		case "wait":
			Frames ((int)Math.Round (Number (rest) / 0.02f));
			return;
		case "look":
			foreach (GameObject go in GameObject.scene)
				Console.WriteLine ("{0} [{1}] at {2} z {3:0} {4}", go.name, go.tag, go.transform.position, go.transform.rotation.eulerAngles.z, go.renderer?.material?.name);
			return;
		default:
			throw new FormatException ();
		}
		Frames (1);
		GUI.click = null;
		GUI.typed.Clear ();
		Input.keyDown = null;
		Input.buttonDown = -1;
		Frames (1);
	}

	static float Number (string text) {
		return float.Parse (text, CultureInfo.InvariantCulture);
	}

	static void Frames (int count) {
		for (int i = 0; i < count; i++)
			Application.Frame ();
	}

	static void Menu<T> () where T : MonoBehaviour, new() {
		new GameObject (typeof (T).Name).AddComponent<T> ();
	}
}
