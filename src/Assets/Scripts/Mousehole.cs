using UnityEngine;

public class Mousehole : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other) {
		// Needs a scene object named "Level" that carries a Level component.
		if (other.name.Equals ("mouse"))
			GameObject.Find("Level").GetComponent<Level>().levelSuccessful();
	}
}
