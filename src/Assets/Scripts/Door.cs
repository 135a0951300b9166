/*
 * Manages a row or column of spike children: initialize builds them from a prefab, open disables
 * each child's collider and swaps its sprite, and close re-enables the colliders with another
 * sprite.
 */
using UnityEngine;

public class Door : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	
	}

	private GameObject[] spikes;

	/// <summary>
	/// Spikes start at this object's position and step by one sprite width when horizontal, or half
	/// a sprite height when vertical; spike 2 of width 0.5 sits 1.0 to the right.
	/// </summary>
	public void initialize(int howMany, bool horizontal){
		spikes = new GameObject[howMany];
		for (int i = 0; i < howMany;i++) {
			GameObject spike = Instantiate(Resources.Load("ButtonStuff/spike")) as GameObject;
			spike.transform.SetParent(transform);
			spike.transform.name = "spike"+i;
			if (horizontal)
				spike.transform.position = new Vector3(transform.position.x + i*spike.GetComponent<SpriteRenderer>().bounds.size.x,  transform.position.y, transform.position.z);
			else
				spike.transform.position = new Vector3(transform.position.x,  transform.position.y + i*spike.GetComponent<SpriteRenderer>().bounds.size.y/2, transform.position.z);
		}
	}

	public void open() {
		for (int i = 0; i < transform.childCount; i++){
			transform.GetChild(i).GetComponent<BoxCollider2D>().enabled = false;
			transform.GetChild(i).GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite>("Prefabs/Sprites/Spikes/spikes01");
		}
	}

	public void close(){
		for (int i = 0; i < transform.childCount; i++){
			transform.GetChild(i).GetComponent<BoxCollider2D>().enabled = true;
			transform.GetChild(i).GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite>("Prefabs/Sprites/Spikes/spikes03");
		}
	}
}
