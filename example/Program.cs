// The start: plays Unity's part for the game. It makes the scene's root objects that the scripts look up by name,
// wires the menu's buttons as the editor would, and runs frames on commands typed one a line.
using System;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	public static int frameMillis = 20; // 50 frames a second of real time, as the level's clock reads the wall clock

	/// <summary>
	/// Reads one command a line until input ends, a line reads "quit", or a script has called
	/// Application.Quit, which sets the flag checked before each read.
	/// </summary>
	public static void Main () {
		makeScene();
		string line;
		while (!Application.isQuitting && (line = Console.ReadLine()) != null && line.Trim() != "quit")
			command(line);
	}

	/// <summary>
	/// Each child is a named object parented to its panel. GameObject.Find skips objects that are
	/// not active in the hierarchy, so a button on a hidden panel can't be clicked from the command
	/// line.
	/// </summary>
	public static void makeScene () {
		GameObject menuObject = new GameObject("Menu");
		Menu menu = menuObject.AddComponent<Menu>();
		ProgressTracker tracker = new GameObject("ProgressTracker").AddComponent<ProgressTracker>();
		GameObject main = child(menuObject, "Main"), selector = child(menuObject, "LevelSelector"), inGame = child(menuObject, "InGame");
		GameObject pause = child(menuObject, "Pause"), gameOver = child(menuObject, "GameOver"), successful = child(menuObject, "LevelSuccessful");
		button(main, "Play", () => menu.goToMenu("LevelSelector"));
		button(main, "DeleteProgress", () => tracker.deleteAllProgress());
		button(main, "Quit", () => menu.quitGame());
		for (int i = 1; i <= 4; i++) {
			// This copy gives each lambda its own level number. All iterations of a for loop share
			// i, so without it every level button would see i's final value, 5.
			int level = i;
			button(selector, "level" + i + "button", () => { menu.makeLevel(level); menu.goToMenu("InGame"); });
		}
		button(selector, "Back", () => menu.goToMenu("Main"));
		inGame.AddComponent<InGameUI>();
		// InGameUI is added before its Timer child exists. Scripts' Start methods run only inside
		// a frame, so the order here does not matter.
		child(inGame, "Timer").AddComponent<Text>();
		button(pause, "Resume", () => menu.togglePause());
		button(pause, "QuitLevel", () => menu.quitLevel());
		button(gameOver, "Continue", () => menu.goToMenu("LevelSelector"));
		button(successful, "Continue", () => menu.goToMenu("LevelSelector"));

		GameObject walls = new GameObject("wallsParent");
		walls.AddComponent<WallManager>();
		GameObject wall = child(walls, "wall");
		wall.transform.position = new Vector3(-8.5f, 4f, 0);
		wall.AddComponent<BoxCollider2D>();
		GameObject music = new GameObject("MusicManager");
		music.AddComponent<AudioSource>();
		music.AddComponent<MusicManager>();
		GameObject sfx = new GameObject("SfxManager");
		sfx.AddComponent<AudioSource>();
		sfx.AddComponent<SfxManager>();
		// One frame runs every script's Start before the first command is read.
		frames(1);
	}

	static GameObject child (GameObject parent, string name) {
		GameObject g = new GameObject(name);
		g.transform.SetParent(parent.transform);
		return g;
	}

	static void button (GameObject panel, string name, Action click) {
		child(panel, name).AddComponent<Button>().onClick.AddListener(click);
	}

	public static void command (string line) {
		// Empty entries are dropped, so extra spaces are ignored. A blank line gives no words and
		// falls through every branch silently.
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// count stays 1 for "press KEY", which holds the key for one frame. "wait N" and "hold KEY
		// N" overwrite it, and if the number fails to parse the line gets the help text instead.
		int count = 1;
		if (words.Length == 2 && words[0] == "click")
			click(words[1]);
		else if (words.Length == 2 && words[0] == "wait" && int.TryParse(words[1], out count))
			frames(count);
		else if ((words.Length == 2 && words[0] == "press") || (words.Length == 3 && words[0] == "hold" && int.TryParse(words[2], out count)))
			hold(words[1], count);
		else if (words.Length == 1 && words[0] == "show")
			show();
		else if (words.Length > 0)
			Console.WriteLine("Commands: click NAME, press KEY, hold KEY N, wait N, show, quit");
	}

	/// <summary>
	/// Find returns the first active object with that exact name. "Continue" sits on both GameOver
	/// and LevelSuccessful, so the button clicked is whichever of those panels is active.
	/// </summary>
	static void click (string name) {
		GameObject g = GameObject.Find(name);
		Button b = g == null ? null : g.GetComponent<Button>();
		if (b == null)
			Console.WriteLine("No button " + name + " is shown.");
		else if (!b.interactable)
			Console.WriteLine(name + " can't be clicked.");
		else {
			// A frame runs after the click, so Start runs on anything the click created before the
			// next command.
			b.onClick.Invoke();
			frames(1);
		}
	}

	static void hold (string name, int count) {
		KeyCode key;
		if (!Enum.TryParse(name, true, out key)) {
			Console.WriteLine("Keys: " + string.Join(", ", Enum.GetNames(typeof(KeyCode))));
			return;
		}
		// The key counts as down only in the first of the count frames, because each frame ends by
		// clearing the went-down keys. It stays held until the release.
		Input.press(key);
		frames(count);
		Input.release(key);
	}

	/// <summary>
	/// Frames are paced to a schedule fixed at the start, not to the end of the previous frame, so
	/// a late frame is made up later. For example, if frame 1 ends 30 ms in, it skips the sleep; if
	/// frame 2 then ends at 32 ms, it sleeps until 40 ms.
	/// </summary>
	static void frames (int count) {
		DateTime next = DateTime.Now;
		for (int i = 0; i < count && !Application.isQuitting; i++) {
			Engine.runFrame();
			next = next.AddMilliseconds(frameMillis);
			TimeSpan left = next - DateTime.Now;
			if (left > TimeSpan.Zero)
				Thread.Sleep(left);
		}
	}

	// each active object: its path, its position and what it shows
	static void show () {
		// Objects are listed in creation order, with their world positions.
		foreach (GameObject g in Engine.scene.Where(o => o.activeInHierarchy)) {
			string line = path(g.transform) + " " + g.transform.position;
			Text text = g.GetComponent<Text>();
			Button button = g.GetComponent<Button>();
			SpriteRenderer sprite = g.GetComponent<SpriteRenderer>();
			Collider2D collider = g.GetComponent<Collider2D>();
			AudioSource audio = g.GetComponent<AudioSource>();
			if (text != null)
				line += " text \"" + text.text + "\" size " + text.fontSize;
			if (button != null)
				line += button.interactable ? " interactable" : " locked";
			if (sprite != null)
				line += " sprite " + (sprite.sprite == null ? "none" : sprite.sprite.name) + (sprite.flipX ? " flipped" : "");
			if (collider != null)
				line += collider.enabled ? " collider on" : " collider off";
			if (audio != null)
				line += " clip " + (audio.clip == null ? "none" : audio.clip.name) + (audio.isPlaying ? " playing" : " silent");
			Console.WriteLine(line);
		}
	}

	/// <summary>
	/// Builds the path by recursion from the root, for example "Menu/Main/Play".
	/// </summary>
	static string path (Transform t) { return t.parent == null ? t.name : path(t.parent) + "/" + t.name; }
}
