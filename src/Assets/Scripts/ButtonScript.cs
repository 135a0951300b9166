/*
 * Acts as a one-shot pressure pad: the first time the mouse enters its trigger, it opens the
 * linked doors and closes the others.
 */
using UnityEngine;

public class ButtonScript : MonoBehaviour {

	private bool alreadyPressed;
	public GameObject[] door;
	public GameObject[] doorToClose;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other) {
		// Only the first entry of door is checked for null, and alreadyPressed makes every later
		// entry do nothing.
		if (other.name.Equals("mouse") && door != null && door[0] != null && !alreadyPressed) {
			GameObject.Find("SfxManager").GetComponent<SfxManager>().buttonSound();
			GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite> ("ButtonStuff/activationPad03");
			alreadyPressed = true;
			for (int i = 0; i < door.Length;i++){
				door[i].GetComponent<Door>().open();
			}
			if (doorToClose != null) 
			for (int i = 0; i < doorToClose.Length; i++) {
				doorToClose[i].GetComponent<Door> ().close ();
			}
		}
	}
}
