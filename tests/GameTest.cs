using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Plays the game through host/ with typed commands, each test on prefs of its own; an Action among the commands runs between two of them.
public abstract class GameTest : TextReader {
	Queue<object> steps;

	protected GameTest () {
		// Each test gets its own prefs file, removed on Dispose. The path is shared, so tests run
		// one at a time.
		PlayerPrefs.path = Path.GetTempFileName ();
	}

	protected override void Dispose (bool disposing) {
		File.Delete (PlayerPrefs.path);
	}

	protected string Play (params object[] commands) {
		steps = new Queue<object> (commands);
		StringWriter output = new StringWriter ();
		Program.Run (this, output);
		return output.ToString ();
	}

	public override string ReadLine () {
		// Actions run just before the next command is read, so they see the scene the previous
		// command left. Trailing actions still run before the null that ends input.
		while (steps.Count > 0 && steps.Peek () is Action act) {
			steps.Dequeue ();
			act ();
		}
		return steps.Count > 0 ? (string)steps.Dequeue () : null;
	}
}
