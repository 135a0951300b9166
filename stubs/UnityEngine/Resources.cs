// Stand-in for Unity's UnityEngine: prefabs and art by path, saved prefs and quitting, as the game's scripts call them. Not Unity.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Resources {
		public static string folder = Path.Combine(AppContext.BaseDirectory, "Resources");

		// a prefab file at the path, else a silent clip named after the path
		public static Object Load (string path) {
			string file = Path.Combine(folder, path + ".prefab");
			return File.Exists(file) ? prefab(file) : new AudioClip { name = path, length = 3 };
		}

		// a blank 1 x 1 sprite named after the path
		public static T Load<T> (string path) where T : Object {
			return (T)(Object)new Sprite { name = path, bounds = new Bounds { size = new Vector3(1, 1, 0) } };
		}

		// a prefab file holds a line a component: its type, then field=value pairs
		static GameObject prefab (string file) {
			GameObject prefab = new GameObject(Path.GetFileNameWithoutExtension(file));
			Engine.scene.Remove(prefab);
			foreach (string[] words in File.ReadAllLines(file).Select(l => l.Split(' ', StringSplitOptions.RemoveEmptyEntries)).Where(w => w.Length > 0)) {
				Component c = prefab.AddComponent(Type.GetType("UnityEngine." + words[0]) ?? Type.GetType(words[0]));
				foreach (string[] pair in words.Skip(1).Select(w => w.Split('='))) {
					FieldInfo f = c.GetType().GetField(pair[0]);
					f.SetValue(c, f.FieldType == typeof(Sprite) ? Load<Sprite>(pair[1]) : Convert.ChangeType(pair[1], f.FieldType, CultureInfo.InvariantCulture));
				}
			}
			return prefab;
		}
	}

	// kept in a file, key=value a line, so that they outlive the program
	public static class PlayerPrefs {
		public static string file = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MouseGame", "prefs.txt");

		static Dictionary<string, int> read () {
			if (!File.Exists(file))
				return new Dictionary<string, int>();
			return File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));
		}

		public static int GetInt (string key) {
			int value;
			read().TryGetValue(key, out value);
			return value;
		}

		public static void SetInt (string key, int value) {
			Dictionary<string, int> prefs = read();
			prefs[key] = value;
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Application {
		public static bool isQuitting;
		public static void Quit () { isQuitting = true; }
	}
}
