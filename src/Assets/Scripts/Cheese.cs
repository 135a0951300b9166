using UnityEngine;

public class Cheese : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Only an object named exactly "mouse" picks up the cheese; anything else passes through.
	/// </summary>
	void OnTriggerEnter2D(Collider2D other) {
		if (other.name.Equals("mouse")) {			
			print("You picked up the cheese!");
			Destroy(gameObject);
		}
	}
}
