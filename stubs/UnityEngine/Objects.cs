// Stands in for the Unity 4 engine (UnityEngine), which can't be had here: the scene's objects and their components, as the scripts call them.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine {

	public class Object {
		public string name;

		// Copies the object that holds original, with its components and their fields, into the scene; returns the copy's matching part.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = new GameObject (source.name + "(Clone)");
			copy.tag = source.tag;
			copy.transform.localScale = source.transform.localScale;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Object match = copy;
			// Only the object's own components are copied, each as a shallow field copy; Unity's
			// Instantiate also copies child objects, which are left out here.
			foreach (Component part in source.components) {
				Component clone = copy.transform;
				if (!(part is Transform)) {
					clone = (Component)part.MemberwiseClone ();
					clone.gameObject = copy;
					copy.components.Add (clone);
				}
				if (part == original)
					match = clone;
			}
			return match;
		}

		// The object leaves the scene at the end of the frame.
		public static void Destroy (Object obj) {
			// Only GameObjects can be destroyed here, since anything else fails the cast, while
			// Unity's Destroy also takes components and assets.
			Application.destroyed.Add ((GameObject)obj);
		}
	}

	public class GameObject : Object {
		public static List<GameObject> scene = new List<GameObject> ();

		public string tag = "Untagged";
		public Transform transform;
		internal List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			scene.Add (this);
		}

		public GameObject gameObject { get { return this; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }

		public T AddComponent<T> () where T : Component, new() {
			T part = new T ();
			part.gameObject = this;
			// Unity's serializer gives a script's public strings "", not null.
			foreach (FieldInfo field in typeof (T).GetFields ())
				if (field.FieldType == typeof (string) && !field.IsStatic && field.GetValue (part) == null)
					field.SetValue (part, "");
			components.Add (part);
			return part;
		}

		public T GetComponent<T> () where T : Component {
			foreach (Component part in components)
				if (part is T)
					return (T)part;
			return null;
		}

		public static GameObject FindWithTag (string tag) {
			// A tag that is not defined gives null in this stub, unlike Unity, which throws.
			return scene.Find (go => go.tag == tag);
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return FindWithTag (tag);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return scene.FindAll (go => go.tag == tag).ToArray ();
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource> (); } }
	}

	public class Transform : Component, IEnumerable {
		Transform parentTransform;
		List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Transform parent {
			get { return parentTransform; }
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public Vector3 position {
			// The parent's rotation and position apply but not its scale, unlike Unity, where a
			// child's offset is scaled by its parents' scale.
			get { return parent == null ? localPosition : N.Vector3.Transform (localPosition, parent.rotation) + parent.position; }
			set { localPosition = parent == null ? value : N.Vector3.Transform (value - (N.Vector3)parent.position, N.Quaternion.Inverse (parent.rotation)); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set {
				N.Quaternion q = N.Quaternion.Normalize (value);
				localRotation = parent == null ? q : N.Quaternion.Inverse (parent.rotation) * q;
			}
		}

		public Vector3 up { get { return rotation * Vector3.up; } }

		public void Translate (Vector3 translation) {
			position = N.Vector3.Transform (translation, rotation) + position;
		}

		public void LookAt (Transform target, Vector3 worldUp) {
			rotation = Quaternion.LookRotation (target.position - (N.Vector3)position, worldUp);
		}

		public IEnumerator GetEnumerator () {
			return children.ToArray ().GetEnumerator ();
		}
	}

	public class MonoBehaviour : Component {

		public void InvokeRepeating (string methodName, float time, float repeatRate) {
			Application.invokes.Add (new Application.Invoke { behaviour = this, method = methodName, at = Application.time + time, rate = repeatRate });
		}

		public void CancelInvoke (string methodName) {
			Application.invokes.RemoveAll (i => i.behaviour == this && i.method == methodName);
		}
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public float mass = 1;
		public bool useGravity = true;
		public bool isKinematic;

		// Unity's force over one physics step of 0.02 s, turned by the body's rotation.
		public void AddRelativeForce (Vector3 force) {
			velocity = N.Vector3.Transform (force, transform.rotation) * (0.02f / mass) + velocity;
		}
	}

	// A box of the object's localScale around its position.
	public class BoxCollider : Component {
	}

	public class Collision {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
	}

	public class Renderer : Component {
		public Material material;
	}

	// A named placeholder: the game's art is not here.
	public class Material : Object {
		public Material (string name) {
			this.name = name;
		}
	}

	public class GUISkin : Object {
	}

	public class AudioClip : Object {
	}

	// The sound device's stand-in: it prints what it plays.
	public class AudioSource : Component {
		public void PlayOneShot (AudioClip clip) {
			System.Console.WriteLine ("Sound: " + clip.name);
		}
	}

	// An orthographic camera looking along z; its tag is MainCamera.
	public class Camera : Component {
		public float orthographicSize = 5;

		public static Camera main { get { return GameObject.FindWithTag ("MainCamera")?.GetComponent<Camera> (); } }

		public Vector3 ScreenToWorldPoint (Vector3 point) {
			float unit = 2 * orthographicSize / Screen.height;
			Vector3 at = transform.position;
			return new Vector3 (at.x + (point.x - Screen.width / 2f) * unit, at.y + (point.y - Screen.height / 2f) * unit, at.z + point.z);
		}
	}
}
