/*
 * Calls gameOver on the "Level" object when a collider named "mouse" enters this trigger.
 */
using UnityEngine;

public class Trap : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other) {
		if (other.name.Equals ("mouse")) {
			print ("u walked into a traaap :(");
			GameObject.Find ("Level").GetComponent <Level> ().gameOver ();
		}
	}
}
