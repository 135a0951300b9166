// Stand-in for Unity's UnityEngine: vectors, bounds and the frame time, as the game's scripts call them. Not Unity.
using System;
using System.Globalization;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		// a zero vector stays zero
		public static Vector3 Normalize (Vector3 v) {
			float length = (float)Math.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z);
			return length > 1e-5f ? v * (1 / length) : new Vector3();
		}

		public override string ToString () { return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Bounds {
		public Vector3 size;
	}

	public static class Mathf {
		public static float Abs (float f) { return Math.Abs(f); }
	}

	public static class Time {
		public const float deltaTime = 0.02f;
	}
}
