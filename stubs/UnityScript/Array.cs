// A small working replacement for UnityScript's Array (UnityScript.Lang.Array), which no registry serves: the members the scripts call.
using System.Collections.Generic;

namespace UnityScript.Lang {

	public class Array {
		List<object> items = new List<object> ();

		public int length { get { return items.Count; } }

		public object this[int index] { get { return items[index]; } set { items[index] = value; } }

		public void Push (object value) {
			items.Add (value);
		}

		public void Reverse () {
			items.Reverse ();
		}

		public void sort (System.Comparison<object> comparison) {
			items.Sort (comparison);
		}
	}
}
