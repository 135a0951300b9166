using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty scene and its own prefs file, with frames as fast as they run.
public abstract class GameTest {
	protected readonly StringWriter output = new StringWriter();

	/// <summary>
	/// Engine, the PlayerPrefs file and Console are static and shared, so each test resets them
	/// here, and tests never run in parallel.
	/// </summary>
	protected GameTest () {
		Engine.reset();
		// A fresh file per test keeps saved progress from one test out of the next.
		PlayerPrefs.file = Path.Combine(Path.GetTempPath(), "mousegame-test-" + Guid.NewGuid() + ".txt");
		Program.frameMillis = 0;
		Console.SetOut(output);
	}

	protected static void run (params string[] commands) {
		foreach (string command in commands)
			Program.command(command);
	}

	protected static void startLevel (int level) {
		Program.makeScene();
		run("click Play", "click level" + level + "button");
	}

	protected static T find<T> (string name) { return GameObject.Find(name).GetComponent<T>(); }

	// a trigger with T, placed as a level's scene would
	protected static GameObject place<T> (string name, float x, float y) where T : MonoBehaviour {
		GameObject placed = new GameObject(name);
		placed.transform.position = new Vector3(x, y, 0);
		placed.AddComponent<BoxCollider2D>().isTrigger = true;
		placed.AddComponent<T>();
		return placed;
	}

	// walks the dude there with the keys, one frame a step
	protected static void walkTo (float x, float y) {
		Transform dude = GameObject.Find("dude").transform;
		// The 1000-step cap ends the walk at an unreachable spot instead of hanging. The dude
		// lines up on x first, then on y, within 0.06.
		for (int i = 0; i < 1000 && (Mathf.Abs(dude.position.x - x) > 0.06f || Mathf.Abs(dude.position.y - y) > 0.06f); i++)
			if (Mathf.Abs(dude.position.x - x) > 0.06f)
				run(dude.position.x < x ? "press D" : "press A");
			else
				run(dude.position.y < y ? "press W" : "press S");
	}

	// the dude waves there and the mouse has time to run to him
	protected static void waveAt (float x, float y) {
		walkTo(x, y);
		// 200 frames give the mouse time to reach the wave point before the next step.
		run("press Space", "wait 200");
	}
}
