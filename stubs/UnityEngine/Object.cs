// Stand-in for Unity's UnityEngine: objects, components and the scene, as the game's scripts call them. Not Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

#pragma warning disable 660, 661
namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		public virtual string name { get; set; }
		internal virtual bool dead { get { return destroyed; } }

		// as in Unity, a destroyed object compares equal to null
		public static bool operator == (Object a, Object b) {
			bool aNull = (object)a == null || a.dead, bNull = (object)b == null || b.dead;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }

		// a new object in the scene with the prefab's components and their public fields
		public static Object Instantiate (Object original) {
			// Unlike Unity, which clones the whole hierarchy and also copies serialized private
			// fields, this copies only the prefab's own components and their public fields,
			// leaving children out.
			GameObject prefab = (GameObject)original, copy = new GameObject(prefab.name + "(Clone)");
			copy.transform.position = prefab.transform.position;
			foreach (Component c in prefab.components) {
				Component added = copy.AddComponent(c.GetType());
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					f.SetValue(added, f.GetValue(c));
			}
			return copy;
		}

		/// <summary>
		/// Unity can also destroy a single component; this stub casts to GameObject, so a component
		/// throws.
		/// </summary>
		public static void Destroy (Object obj) { Engine.doomed.Add((GameObject)obj); }
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public GameObject (string name) {
			this.name = name;
			activeSelf = true;
			transform = new Transform { gameObject = this };
			Engine.scene.Add(this);
		}

		public void SetActive (bool value) { activeSelf = value; }
		public T GetComponent<T> () { return components.OfType<T>().FirstOrDefault(); }
		public T AddComponent<T> () where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent (Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		/// <summary>
		/// Unlike Unity, a name containing slashes is not read as a path.
		/// </summary>
		public static GameObject Find (string name) { return Engine.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy); }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		internal override bool dead { get { return gameObject.dead; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
		public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		public static void print (object message) { Console.WriteLine(message); }
	}

	// position is the world position; a child keeps its own when its parent moves
	public class Transform : Component, IEnumerable {
		public Vector3 position;
		readonly List<Transform> children = new List<Transform>();
		public Transform parent { get; private set; }
		public int childCount { get { return children.Count; } }

		public void SetParent (Transform newParent) {
			if (parent != null)
				parent.children.Remove(this);
			parent = newParent;
			if (newParent != null)
				newParent.children.Add(this);
		}

		public Transform GetChild (int index) { return children[index]; }
		public Transform FindChild (string name) { return children.Find(c => c.name == name); }
		public IEnumerator GetEnumerator () { return children.ToList().GetEnumerator(); }
	}
}
