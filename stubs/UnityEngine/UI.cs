// Stand-in for Unity's UnityEngine.UI: the menu's texts and buttons, as the game's scripts and the start call them. Not Unity.
using System;

namespace UnityEngine.UI {
	public class Text : MonoBehaviour {
		public string text = "";
		public int fontSize = 14;
	}

	public class Button : MonoBehaviour {
		public bool interactable = true;
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent {
			Action listeners = delegate { };
			public void AddListener (Action call) { listeners += call; }
			public void Invoke () { listeners(); }
		}
	}
}
