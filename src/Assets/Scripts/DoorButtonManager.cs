/*
 * Builds the doors and buttons for one level from the door and button prefabs under Resources,
 * parents them to this object, places them at fixed positions and configures each Door through its
 * initialize method. Each ButtonScript then gets the array of doors it acts on through its door
 * field, and in level 4 one button also gets a doorToClose array. initialize expects a level
 * number from 1 to 4; any other number creates nothing and leaves Doors and Buttons unassigned.
 */
using UnityEngine;

public class DoorButtonManager : MonoBehaviour {

	/// <summary>
	/// Filled by instantiateDoorsAndButtons; index i holds the object named Door(i+1), and Buttons
	/// likewise holds Button(i+1).
	/// </summary>
	private GameObject[] Doors;
	private GameObject[] Buttons;
	private int buttons;
	private int doors;

	void Start () {
	
	}
	
	public void initialize(int whichLevel){
		if (whichLevel == 1) {
			doors = 1;
			buttons = 1;
			// The arrays must exist before any element is positioned, so each branch sets the
			// counts and instantiates first.
			instantiateDoorsAndButtons(buttons, doors);
			Doors[0].transform.position = new Vector3(2f, -2.3f, 0);
			
			Buttons[0].transform.position = new Vector3(-6f, -2f, 0);
			// Level 1 hands the button the whole Doors array, which here holds the single door.
			Buttons[0].GetComponent<ButtonScript>().door = Doors;
			
			Doors[0].GetComponent<Door>().initialize(6, false);
		}
		else if (whichLevel == 2) {
			buttons = 2;
			doors = 4;
			instantiateDoorsAndButtons(buttons, doors);
			Doors[0].transform.position = new Vector3(-2f, 3.4f, 0);
			Buttons[0].transform.position = new Vector3(-3, -2f, 0);
			Doors[1].transform.position = new Vector3(1f, -2.3f, 0);
			Buttons[1].transform.position = new Vector3(0, 1.2f, 0);
			Doors[2].transform.position = new Vector3(7.3f, 1f, 0);
			Doors[3].transform.position = new Vector3(4f, -5f, 0);
			Doors[0].GetComponent<Door>().initialize(2, false);
			Doors[1].GetComponent<Door>().initialize(6, false);
			Doors[2].GetComponent<Door>().initialize(3, true);
			Doors[3].GetComponent<Door>().initialize(3, false);
			// Buttons[0] acts on Doors[0] only and Buttons[1] on Doors[1] and Doors[2]; each
			// button gets its own array so the sets can differ.
			GameObject[] door1 = new GameObject[1] {Doors[0]};
			GameObject[] door2 = new GameObject[2] {Doors[1], Doors[2]};
			Buttons[0].GetComponent<ButtonScript>().door = door1;
			Buttons[1].GetComponent<ButtonScript>().door = door2;
		}
		else if (whichLevel == 3) {
			doors = 7;
			buttons = 3;
			instantiateDoorsAndButtons(buttons, doors);
			Doors[0].transform.position = new Vector3(-3.4f, -2.3f, 0);
			Doors[1].transform.position = new Vector3(4, -5, 0);
			Doors[2].transform.position = new Vector3(4, 0.4f, 0);
			Doors[3].transform.position = new Vector3(0, 0.4f, 0);
			Doors[4].transform.position = new Vector3(4, 3.5f, 0);
			Doors[5].transform.position = new Vector3(-6.3f, 0, 0);
			Doors[6].transform.position = new Vector3(0.5f, 0, 0);
			
			
			Doors[0].GetComponent<Door>().initialize(3, false);
			Doors[1].GetComponent<Door>().initialize(3, false);
			Doors[2].GetComponent<Door>().initialize(3, false);
			Doors[3].GetComponent<Door>().initialize(3, false);
			Doors[4].GetComponent<Door>().initialize(3, false);
			Doors[5].GetComponent<Door>().initialize(3, true);
			Doors[6].GetComponent<Door>().initialize(4, true);
			
			Buttons[0].transform.position = new Vector3(-5f, -1.5f, 0);
			Buttons[1].transform.position = new Vector3(-5f, 1f, 0);
			Buttons[2].transform.position = new Vector3(5.5f, -2f, 0);
			Buttons[0].GetComponent<ButtonScript>().door = new GameObject[1] {Doors[0]};
			Buttons[1].GetComponent<ButtonScript>().door = new GameObject[1] {Doors[1]}; 
			Buttons[2].GetComponent<ButtonScript>().door = new GameObject[1] {Doors[2]};
		}
		else if (whichLevel == 4) {
			doors = 9;
			buttons = 3;
			instantiateDoorsAndButtons(buttons, doors);
			Doors[0].transform.position = new Vector3(-9f, 2, 0);
			Doors[1].transform.position = new Vector3(-6.2f, 0, 0);
			Doors[2].transform.position = new Vector3(0, -5f, 0);
			Doors[3].transform.position = new Vector3(0, 0.2f, 0);
			Doors[4].transform.position = new Vector3(-4.5f, -2.3f, 0);
			Doors[5].transform.position = new Vector3(0, -2.3f, 0);
			Doors[6].transform.position = new Vector3(0.5f, -0.5f, 0);
			
			Doors[0].GetComponent<Door>().initialize(3, true);
			Doors[1].GetComponent<Door>().initialize(3, true);
			Doors[2].GetComponent<Door>().initialize(3, false);
			Doors[3].GetComponent<Door>().initialize(3, false);
			Doors[4].GetComponent<Door>().initialize(3, false);
			Doors[5].GetComponent<Door>().initialize(5, false);
			Doors[6].GetComponent<Door>().initialize(5, true);
			
			Buttons[0].transform.position = new Vector3(-2f, -2.5f, 0);
			Buttons[1].transform.position = new Vector3(-5f, 1f, 0);
			Buttons[2].transform.position = new Vector3(1f, 1f, 0);
			Buttons[0].GetComponent<ButtonScript>().door = new GameObject[1] {Doors[0]};
			// Doors[2] is in the lists of both Buttons[1] and Buttons[2], so either button acts on
			// it.
			Buttons[1].GetComponent<ButtonScript>().door = new GameObject[2] {Doors[2], Doors[5]}; 
			Buttons[2].GetComponent<ButtonScript> ().door = new GameObject[3] {Doors[2], Doors[3],Doors[4]};
			// Buttons[2] also receives Doors[0] and Doors[1] as doors to close, the only use of
			// doorToClose in this manager.
			Buttons[2].GetComponent<ButtonScript> ().doorToClose = new GameObject[2] {Doors[0],Doors[1]};
		}
	}

	/// <summary>
	/// The parameters shadow the fields of the same names, so counting them down leaves the fields
	/// holding the totals. Each loop fills its array from the last slot to the first while the name
	/// uses the 1-based count, e.g. doors = 3 gives Doors[2] "Door3", Doors[1] "Door2", Doors[0]
	/// "Door1".
	/// </summary>
	private void instantiateDoorsAndButtons(int buttons, int doors) {
		Doors = new GameObject[doors];
		Buttons = new GameObject[buttons];
		while (doors > 0) {
			// If the prefab path does not load, Instantiate receives null and fails before the
			// array slot is filled.
			Doors[doors-1] = Instantiate(Resources.Load("ButtonStuff/door")) as GameObject;
			Doors[doors-1].transform.SetParent(transform);
			Doors[doors-1].transform.name = "Door" + doors;
			doors--;}
		while (buttons > 0) {
			Buttons[buttons-1] = Instantiate(Resources.Load("ButtonStuff/button")) as GameObject;
			Buttons[buttons-1].transform.SetParent(transform);
			Buttons[buttons-1].transform.name = "Button" + buttons;
			buttons--;
		}
	}
}
