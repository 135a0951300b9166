// Stand-in for Unity's UnityEngine: the keyboard, as the game's scripts read it. Not Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum KeyCode { Space, Escape, A, D, S, W, LeftArrow, RightArrow, UpArrow, DownArrow }

	public static class Input {
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), wentDown = new HashSet<KeyCode>();

		public static bool GetKey (KeyCode key) { return held.Contains(key); }

		// true only in the frame the key went down
		public static bool GetKeyDown (string name) { return wentDown.Contains(Enum.Parse<KeyCode>(name, true)); }

		// -1, 0 or 1 from the arrows and A/D, W/S
		public static float GetAxis (string axisName) {
			bool horizontal = axisName == "Horizontal";
			bool plus = GetKey(horizontal ? KeyCode.RightArrow : KeyCode.UpArrow) || GetKey(horizontal ? KeyCode.D : KeyCode.W);
			bool minus = GetKey(horizontal ? KeyCode.LeftArrow : KeyCode.DownArrow) || GetKey(horizontal ? KeyCode.A : KeyCode.S);
			return (plus ? 1 : 0) - (minus ? 1 : 0);
		}

		public static void press (KeyCode key) {
			held.Add(key);
			wentDown.Add(key);
		}

		public static void release (KeyCode key) { held.Remove(key); }

		internal static void endFrame () { wentDown.Clear(); }
	}
}
