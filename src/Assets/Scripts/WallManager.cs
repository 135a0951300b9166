using UnityEngine;

public class WallManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {

	}
	//loops through the children of this.gameObject and sets them to inactive
	public void despawnWalls() {
		for (int i = 0; i < transform.childCount; i++) {
			transform.GetChild (i).gameObject.SetActive (false);
		}
	}

	//loops through the children of a gameobject named wallsParent and sets them to active
	public void makeWalls() {
		Transform wallsParent = GameObject.Find ("wallsParent").transform;
		for (int i = 0; i < wallsParent.childCount; i++) {
			wallsParent.GetChild (i).gameObject.SetActive (true);
		}
	}
}
