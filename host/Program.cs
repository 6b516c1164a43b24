// Plays Unity's part for Hunting Game: builds each scene's objects, runs the frames, takes typed commands as the keyboard and mouse, and prints what OnGUI draws as text.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Runs the stub engine from typed lines. Run resets the shared static scene and axes, registers
/// the six scene builders by level number, loads level 0 and runs two frames. It then reads one
/// command per line until input ends. A click, type, key, mouse or fire command sets its input,
/// runs one frame, drops the one-shot input and runs a second frame. After every line it prints the
/// level number and the GUI text of the last frame, but only when that text changed. Level builds a
/// game from Make, Box and Prefab, and each prefab is taken off the scene list so only its
/// Instantiate copies play.
/// </summary>
public static class Program {

	const string commands = "Commands: click CAPTION | type N TEXT | key NAME | axis NAME VALUE | mouse X Y | fire | wait SECONDS | look";

	public static void Main () {
		Run (Console.In, Console.Out);
	}

	public static void Run (TextReader input, TextWriter output) {
		Console.SetOut (output);
		GameObject.scene.Clear ();
		Input.axes.Clear ();
		// The index is the level number: 0 profile, 1 to 3 the game levels, 4 main menu, 5 past
		// high scores; Application.Frame calls the chosen entry at the end of the frame in which
		// LoadLevel picked it.
		Application.scenes = new Action[] { Menu<ProfileScreen>, () => Level (1), () => Level (2), () => Level (3), Menu<MainMenuScreen>, Menu<PastHighScoresScreen> };
		Application.LoadLevel (0);
		// The first frame only builds level 0, because the load waits for the frame's end; the
		// second runs its Start, Update and OnGUI, so there is a screen to print.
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
		// rest is the line after the first word and one space, so "click A B" gives "A B";
		// Math.Min gives "" for a lone word such as "fire" instead of running past the end.
		string rest = line.Substring (Math.Min (line.Length, word[0].Length + 1));
		switch (word[0]) {
		case "":
			return;
		case "click":
			GUI.click = rest;
			break;
		case "type":
			// "type 2 abc" fills the second TextField drawn, counting from 1 in draw order.
			GUI.typed[int.Parse (word[1])] = rest.Substring (Math.Min (rest.Length, word[1].Length + 1));
			break;
		case "key":
			Input.keyDown = rest;
			break;
		case "axis":
			// An axis value is not cleared after the command, so it holds until another axis
			// command changes it.
			Input.axes[word[1]] = Number (word[2]);
			break;
		case "mouse":
			Input.mousePosition = new Vector3 (Number (word[1]), Number (word[2]), 0);
			break;
		case "fire":
			Input.buttonDown = 0;
			break;
		case "wait":
			// Each frame counts as 0.02 s whatever Time.timeScale is, so "wait 1" runs 50 frames
			// and "wait 0.005" rounds to none.
			Frames ((int)Math.Round (Number (rest) / 0.02f));
			return;
		case "look":
			foreach (GameObject go in GameObject.scene)
				Console.WriteLine ("{0} [{1}] at {2} z {3:0} {4}", go.name, go.tag, go.transform.position, go.transform.rotation.eulerAngles.z, go.renderer?.material?.name);
			return;
		default:
			throw new FormatException ();
		}
		// The input stays set for exactly one frame; the second frame lets scripts act on what
		// changed, such as Start and OnGUI for a level loaded at the end of the first, before the
		// screen is compared.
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

	// A level's objects, the fewest that let its scripts run, as its scene would hold them; named placeholders stand for the art.
	static void Level (int level) {
		Make ("Main Camera", "MainCamera", 0, 0, -10).AddComponent<Camera> ().orthographicSize = 10;
		Make ("Mouse Pointer", "MousePointer", 0, 0).AddComponent<MousePointer> ();
		Box (Make ("Sea", "SeaLayer", 0, -9, 5, 40, 2, 10)).AddComponent<SeaController> ();
		GameObject birds = new GameObject ("Birds");
		Material dead = new Material ("dead bird"), right = new Material ("bird right"), left = new Material ("bird left");
		for (int i = 0; i < 3; i++) {
			// Thin, so that the bombs pass in front of them.
			GameObject bird = Box (Make ("Bird", "TargetBirds", level == 1 ? 6 + 3 * i : -5 + 6 * i, 8 - 2 * i, 5, 1.5f, 1, 0.2f));
			bird.transform.parent = birds.transform;
			BalloonController balloon = bird.AddComponent<BalloonController> ();
			balloon.material = dead;
			balloon.birdright = right;
			balloon.birdleft = left;
			bird.AddComponent<Renderer> ().material = left;
			bird.AddComponent<Rigidbody> ().isKinematic = true;
		}

		// The player falls under gravity until it overlaps a box with no moving body; over the
		// boat as placed, Rest sets its y to -7 + (1 + 2) / 2 = -5.5.
		GameObject player = Box (Make ("Player", "Player", -8, -3, 5, 1, 2, 1.6f));
		player.AddComponent<PlayerController> ().BirdGameObjectParent = birds;
		player.AddComponent<Rigidbody> ();
		GameObject gun = new GameObject ("Gun");
		gun.transform.parent = player.transform;
		gun.transform.localPosition = new Vector3 (0, 0.5f, 0);
		gun.transform.localRotation = Quaternion.Euler (0, 0, 180);
		gun.AddComponent<GunController> ();
		// The empty object at the gun's end: bullets leave along its up, the way the gun points.
		GameObject end = new GameObject ("Gun End");
		end.transform.parent = gun.transform;
		// With the gun turned 180°, the end sits 1.5 units along world +x from the gun, and its
		// world turn of 270° points its up along +x too, while the player is unturned.
		end.transform.localPosition = new Vector3 (-1.5f, 0, 0);
		end.transform.localRotation = Quaternion.Euler (0, 0, 90);
		FireBullettController fire = end.AddComponent<FireBullettController> ();
		fire.gunshotsound = new AudioClip { name = "gunshot" };
		end.AddComponent<AudioSource> ();
		GameObject bullet = Prefab ("Bullet", "Bullet");
		bullet.AddComponent<BullettController> ().bulletSpeed = 20;
		bullet.rigidbody.useGravity = false;
		fire.bullet = bullet.rigidbody;

		if (level != 2) {
			Box (Make ("Boat", "Untagged", -8, -7, 5, 4, 1, 10)).AddComponent<BoatController> ().moveSpeed = 20;
			Make ("Rock Border", "BoatRockBorder", level == 1 ? -12 : -3, -7);
		}
		if (level != 1) {
			GameObject helicopter = Make ("Helicopter", "Helicopter", -10, 8.5f, 5.6f, 3);
			Material[] materials = helicopter.AddComponent<HelicopterController> ().helicopters = new[] { new Material ("helicopter right"), new Material ("helicopter left") };
			helicopter.AddComponent<Renderer> ().material = materials[0];
			GameObject bomb = Prefab ("Bomb", "Bomb");
			bomb.AddComponent<BombController> ();
			helicopter.AddComponent<FireBombGenerator> ().bomb = bomb.rigidbody;
		}
		if (level == 3)
			Box (Make ("Rocks", "Untagged", 6, -7, 5, 14, 2, 10)).AddComponent<RockLayerLevel3> ();
	}

	// An object of the level; the camera looks along z from -10.
	static GameObject Make (string name, string tag, float x, float y, float z = 5, float width = 1, float height = 1, float depth = 1) {
		GameObject go = new GameObject (name);
		go.tag = tag;
		go.transform.position = new Vector3 (x, y, z);
		go.transform.localScale = new Vector3 (width, height, depth);
		return go;
	}

	static GameObject Box (GameObject go) {
		go.AddComponent<BoxCollider> ();
		return go;
	}

	// A body with a box that is not in the scene: Instantiate copies it.
	static GameObject Prefab (string name, string tag) {
		GameObject go = Box (Make (name, tag, 0, 0, 5, 0.3f, 0.3f, 0.3f));
		go.AddComponent<Rigidbody> ();
		GameObject.scene.Remove (go);
		return go;
	}
}
