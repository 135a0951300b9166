// Stand-in for Unity's UnityEngine: the scene and the frame loop that calls the scripts' methods by name. Not Unity.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		public static readonly List<GameObject> scene = new List<GameObject>();
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		// an empty scene
		public static void reset () {
			scene.Clear();
			doomed.Clear();
			touching.Clear();
			Application.isQuitting = false;
		}

		// one frame of Time.deltaTime
		public static void runFrame () {
			List<MonoBehaviour> starting;
			while ((starting = live<MonoBehaviour>().Where(b => !b.started).ToList()).Count > 0)
				foreach (MonoBehaviour b in starting) {
					b.started = true;
					call(b, "Start");
				}
			// Unity's physics resolves contacts differently. Here each body's position is recorded
			// before the scripts move it, and a body that hits a solid collider is set back to
			// that position. No OnTriggerStay2D or OnTriggerExit2D is ever sent.
			Dictionary<Collider2D, Vector3> bodies = live<Collider2D>().Where(c => c.GetComponent<Rigidbody2D>() != null).ToDictionary(c => c, c => c.transform.position);
			// FixedUpdate runs exactly once a frame, just before Update. Unity runs it on its own
			// fixed step, which can be zero or several times per frame.
			foreach (string method in new[] { "FixedUpdate", "Update" })
				foreach (MonoBehaviour b in live<MonoBehaviour>().Where(b => b.started))
					if (b.isActiveAndEnabled)
						call(b, method);
			foreach (AudioSource source in live<AudioSource>())
				source.advance(Time.deltaTime);
			overlaps(bodies);
			foreach (GameObject g in doomed)
				kill(g);
			doomed.Clear();
			Input.endFrame();
		}

		static List<T> live<T> () where T : Behaviour {
			return scene.SelectMany(g => g.components.OfType<T>()).Where(c => c.isActiveAndEnabled).ToList();
		}

		static void call (MonoBehaviour b, string method, object arg = null) {
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, arg == null ? null : new[] { arg }, null);
		}

		static void send (GameObject g, string method, object arg) {
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
				call(b, method, arg);
		}

		// a body that starts to overlap a trigger tells both; one that runs into a solid collider goes back to where it stood
		static void overlaps (Dictionary<Collider2D, Vector3> bodies) {
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			List<Collider2D> colliders = live<Collider2D>();
			foreach (Collider2D body in bodies.Keys)
				foreach (Collider2D other in colliders) {
					if (other.gameObject == body.gameObject || !other.isActiveAndEnabled || !body.isActiveAndEnabled || !overlap(body, other))
						continue;
					bool entered = now.Add((body, other)) && !touching.Contains((body, other));
					if (body.isTrigger || other.isTrigger) {
						if (entered) {
							send(body.gameObject, "OnTriggerEnter2D", other);
							send(other.gameObject, "OnTriggerEnter2D", body);
						}
						continue;
					}
					string method = entered ? "OnCollisionEnter2D" : "OnCollisionStay2D";
					send(body.gameObject, method, new Collision2D { transform = other.transform });
					send(other.gameObject, method, new Collision2D { transform = body.transform });
					body.transform.position = bodies[body];
				}
			touching = now;
		}

		static bool overlap (Collider2D a, Collider2D b) {
			Vector3 distance = a.transform.position - b.transform.position, sizeA = size(a), sizeB = size(b);
			return Mathf.Abs(distance.x) < (sizeA.x + sizeB.x) / 2 && Mathf.Abs(distance.y) < (sizeA.y + sizeB.y) / 2;
		}

		static Vector3 size (Collider2D c) {
			SpriteRenderer renderer = c.GetComponent<SpriteRenderer>();
			return renderer != null && renderer.sprite != null ? renderer.sprite.bounds.size : new Vector3(1, 1, 0);
		}

		static void kill (GameObject g) {
			g.destroyed = true;
			scene.Remove(g);
			foreach (Transform child in g.transform)
				kill(child.gameObject);
			g.transform.SetParent(null);
		}
	}
}
