// Stand-in for Unity's UnityEngine: sprites, 2D physics parts and audio, as the game's scripts call them. Not Unity.
namespace UnityEngine {
	public class Sprite : Object {
		public Bounds bounds;
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public bool flipX;
		public Bounds bounds { get { return sprite == null ? new Bounds() : sprite.bounds; } }
	}

	// a box the size of the object's sprite, 1 x 1 without one
	public class Collider2D : Behaviour {
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D {
	}

	public class Rigidbody2D : Component {
	}

	public class Collision2D {
		public Transform transform;
	}

	public class AudioClip : Object {
		public float length;
	}

	// its clock runs with the frames
	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public bool isPlaying;
		public float time;
		float delay;

		public void Play () { PlayDelayed(0); }

		public void PlayDelayed (float delay) {
			this.delay = delay;
			time = 0;
			isPlaying = delay <= 0;
		}

		public void Stop () {
			isPlaying = false;
			delay = 0;
		}

		internal void advance (float seconds) {
			if (delay > 0) {
				delay -= seconds;
				isPlaying = delay <= 0;
			} else if (isPlaying && clip != null) {
				time += seconds;
				if (time >= clip.length) {
					isPlaying = loop;
					time = loop ? time - clip.length : 0;
				}
			}
		}
	}
}
