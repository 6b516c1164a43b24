// Stands in for the Unity 4 engine (UnityEngine), which can't be had here: its frame, physics, levels, time, input, GUI and stored prefs.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine {

	public static class Application {
		public static int loadedLevel;
		// The builder of each scene, by number; host/ gives them.
		public static System.Action[] scenes;

		internal class Invoke {
			public MonoBehaviour behaviour;
			public string method;
			public double at;
			public float rate;
		}

		internal static double time;
		internal static List<Invoke> invokes = new List<Invoke> ();
		internal static List<GameObject> destroyed = new List<GameObject> ();
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();
		static HashSet<(BoxCollider, BoxCollider)> contacts = new HashSet<(BoxCollider, BoxCollider)> ();
		static int levelToLoad = -1;

		public static void LoadLevel (int index) {
			levelToLoad = index;
		}

		// One frame, in Unity's order.
		public static void Frame () {
			// Time here grows by a fixed 0.02 s times Time.timeScale each frame, where Unity's
			// frame time varies; no Awake or FixedUpdate is sent, and physics runs once a frame,
			// between Start and Update.
			time += Time.deltaTime;
			foreach (MonoBehaviour script in Scripts (false))
				if (started.Add (script))
					Call (script, "Start");
			Physics ();
			foreach (MonoBehaviour script in Scripts (true))
				Call (script, "Update");
			foreach (Invoke invoke in invokes.ToArray ())
				if (invoke.at <= time + 1e-6 && invokes.Contains (invoke)) {
					invoke.at += invoke.rate;
					Call (invoke.behaviour, invoke.method);
				}
			foreach (MonoBehaviour script in Scripts (true))
				Call (script, "LateUpdate");
			GUI.drawn.Clear ();
			foreach (MonoBehaviour script in Scripts (true))
				Call (script, "OnGUI");
			foreach (GameObject go in destroyed)
				Remove (go);
			destroyed.Clear ();
			if (levelToLoad >= 0) {
				GameObject.scene.Clear ();
				invokes.Clear ();
				contacts.Clear ();
				loadedLevel = levelToLoad;
				levelToLoad = -1;
				scenes[loadedLevel] ();
			}
		}

		static MonoBehaviour[] Scripts (bool startedOnly) {
			return GameObject.scene.ToArray ().SelectMany (go => go.components.ToArray ()).OfType<MonoBehaviour> ().Where (script => !startedOnly || started.Contains (script)).ToArray ();
		}

		// Calls a script's method whatever its access, as Unity does.
		static void Call (MonoBehaviour script, string method, params object[] args) {
			MethodInfo m = script.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			// A method runs only when its parameter count matches the arguments, so an
			// OnCollisionEnter without a Collision parameter is never called here, though Unity
			// calls one.
			if (m != null && m.GetParameters ().Length == args.Length)
				m.Invoke (script, args);
		}

		static void Remove (GameObject go) {
			GameObject.scene.Remove (go);
			go.transform.parent = null;
			invokes.RemoveAll (invoke => invoke.behaviour.gameObject == go);
			foreach (Transform child in go.transform)
				Remove (child.gameObject);
		}

		// Bodies move and fall; boxes that begin to overlap, with a moving body among them, send OnCollisionEnter to both.
		static void Physics () {
			List<BoxCollider> boxes = new List<BoxCollider> ();
			foreach (GameObject go in GameObject.scene) {
				Rigidbody body = go.rigidbody;
				if (Moving (body)) {
					if (body.useGravity)
						body.velocity.y -= 9.81f * Time.deltaTime;
					body.transform.position = (N.Vector3)body.velocity * Time.deltaTime + body.transform.position;
				}
				if (go.GetComponent<BoxCollider> () != null)
					boxes.Add (go.GetComponent<BoxCollider> ());
			}
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++) {
					BoxCollider a = boxes[i], b = boxes[j];
					if (!(Moving (a.rigidbody) || Moving (b.rigidbody)) || !Overlap (a.transform, b.transform)) {
						contacts.Remove ((a, b));
						continue;
					}
					Rest (a, b);
					Rest (b, a);
					if (contacts.Add ((a, b))) {
						Collide (a.gameObject, b.gameObject);
						Collide (b.gameObject, a.gameObject);
					}
				}
		}

		static bool Moving (Rigidbody body) {
			return body != null && !body.isKinematic;
		}

		static bool Overlap (Transform a, Transform b) {
			N.Vector3 distance = N.Vector3.Abs (a.position - (N.Vector3)b.position), reach = ((N.Vector3)a.localScale + b.localScale) / 2;
			return distance.X <= reach.X + 1e-4f && distance.Y <= reach.Y + 1e-4f && distance.Z <= reach.Z + 1e-4f;
		}

		// A falling body comes to rest on top of a box that no moving body holds.
		static void Rest (BoxCollider a, BoxCollider b) {
			Rigidbody body = a.rigidbody;
			if (Moving (body) && body.useGravity && body.velocity.y <= 0 && !Moving (b.rigidbody)) {
				Vector3 at = a.transform.position;
				at.y = b.transform.position.y + (b.transform.localScale.y + a.transform.localScale.y) / 2;
				a.transform.position = at;
				body.velocity.y = 0;
			}
		}

		static void Collide (GameObject go, GameObject other) {
			foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour> ().ToArray ())
				Call (script, "OnCollisionEnter", new Collision { gameObject = other });
		}
	}

	public static class Time {
		public static float timeScale = 1;

		public static float deltaTime { get { return 0.02f * timeScale; } }
	}

	// What host/ sets as the keyboard and mouse.
	public static class Input {
		public static string keyDown;
		public static int buttonDown = -1;
		public static Dictionary<string, float> axes = new Dictionary<string, float> ();
		public static Vector3 mousePosition;

		public static bool GetKeyDown (string name) {
			return name == keyDown;
		}

		public static float GetAxis (string axisName) {
			// An axis never set gives 0 here, where Unity reports an error for an axis missing
			// from its input settings.
			return axes.TryGetValue (axisName, out float value) ? value : 0;
		}

		public static bool GetMouseButtonDown (int button) {
			return button == buttonDown;
		}
	}

	// Keeps the text of what each frame drew, in order; host/ clicks buttons and types into fields.
	public static class GUI {
		public static GUISkin skin;
		public static Color color;
		public static List<string> drawn = new List<string> ();
		public static string click;
		public static Dictionary<int, string> typed = new Dictionary<int, string> ();

		public static void Label (Rect position, string text) {
			drawn.Add ("Label: " + text);
		}

		public static void Box (Rect position, string text) {
			drawn.Add ("Box: " + text);
		}

		public static bool Button (Rect position, string text) {
			drawn.Add ("Button: [" + text + "]");
			// True when the caption equals the click text set by host/, not on a mouse press; the
			// Rect is ignored here, as in Label, Box and TextField.
			return text == click;
		}

		public static string TextField (Rect position, string text, int maxLength) {
			int field = drawn.Count (line => line.StartsWith ("TextField")) + 1;
			if (typed.TryGetValue (field, out string input))
				text = input.Length > maxLength ? input.Substring (0, maxLength) : input;
			drawn.Add ("TextField: [" + text + "]");
			return text;
		}
	}

	// Kept in a file, read at first use and written at each change.
	public static class PlayerPrefs {
		static string file = "playerprefs.txt";
		static Dictionary<string, object> prefs;

		public static string path { get { return file; } set { file = value; prefs = null; } }

		static Dictionary<string, object> Prefs () {
			if (prefs == null) {
				prefs = new Dictionary<string, object> ();
				if (File.Exists (file))
					foreach (string[] line in File.ReadAllLines (file).Select (line => line.Split ('\t', 3)))
						prefs[line[1]] = line[0] == "int" ? int.Parse (line[2]) : line[2];
			}
			return prefs;
		}

		static void Set (string key, object value) {
			Prefs ()[key] = value;
			Save ();
		}

		/// <summary>
		/// Writes the whole file on every set or delete, where Unity keeps prefs in platform
		/// storage and writes them at quit or on PlayerPrefs.Save.
		/// </summary>
		static void Save () {
			File.WriteAllLines (file, prefs.Select (pref => (pref.Value is int ? "int\t" : "string\t") + pref.Key + "\t" + pref.Value));
		}

		public static bool HasKey (string key) {
			return Prefs ().ContainsKey (key);
		}

		public static int GetInt (string key) {
			return Prefs ().TryGetValue (key, out object value) && value is int ? (int)value : 0;
		}

		public static string GetString (string key) {
			return Prefs ().TryGetValue (key, out object value) && value is string ? (string)value : "";
		}

		public static void SetInt (string key, int value) {
			Set (key, value);
		}

		public static void SetString (string key, string value) {
			Set (key, value);
		}

		public static void DeleteKey (string key) {
			Prefs ().Remove (key);
			Save ();
		}
	}
}
