/*
 * Switches between the child panels of this object. goToMenu hides every child and then shows the
 * named one, and when that is the level selector, its buttons are enabled from ProgressTracker. It
 * also toggles pause, starts levels, and quits.
 */
using UnityEngine;
using System.Collections.Generic;

public class Menu : MonoBehaviour {
	private readonly int AMOUNT_OF_LEVELS = 4;
	// Use this for initialization
	void Awake () {
	}
	void Start () {
		goToMenu ("Main");
		GameObject.Find("wallsParent").GetComponent<WallManager>().despawnWalls();
	}
	
	void Update () {
		
	}

	public void goToMenu(string whichmenu) {
		clearMenu();
		// The name must exactly match a direct child of this object.
		findMenu(whichmenu).SetActive(true);
		// This runs after the panel is shown, so the buttons reflect current progress each time
		// the selector opens.
		if (whichmenu.Equals("LevelSelector"))
			enableLevels();

	}

	private string clearMenu() {
		Transform AllChildren = transform;
		List<GameObject> childList = new List<GameObject>();
		foreach(Transform child in AllChildren){
			childList.Add(child.gameObject);
		}
		string lastMenu = null;
		foreach(GameObject child in childList){
			if (child.activeSelf)
				lastMenu = child.name;
			child.SetActive(false);
		}
		return lastMenu;
	}

	public GameObject findMenu (string whichMenu) {
		List<GameObject> childList = new List<GameObject>();
		foreach(Transform child in gameObject.transform){
			childList.Add(child.gameObject);
		}
		foreach(GameObject child in childList){
			if (child.name == whichMenu)
				return child;
		}
		return null;
	}

	public void togglePause (){
		GameObject pause = transform.FindChild("Pause").gameObject;
		if (pause.activeSelf)
			pause.SetActive(false);
		else
			pause.SetActive(true);
	}

	public void quitLevel(){
		GameObject.Find ("Level").GetComponent<Level>().gameOver();
		goToMenu ("GameOver");
	}

	public void quitGame(){
		print ("Nå hadde du egentlig lukka spillet");
		Application.Quit();
	}

	public void makeLevel(int whichLevel) {
		GameObject father = Instantiate(Resources.Load("Level")) as GameObject;
		father.GetComponent<Level> ().whichLevel = whichLevel;
		// Levels 1 and 2 get levelMusic, and 3 and above get levelMusicIntense.
		if (whichLevel < 3)
			GameObject.Find ("MusicManager").GetComponent<MusicManager> ().levelMusic ();
		else GameObject.Find ("MusicManager").GetComponent<MusicManager> ().levelMusicIntense ();
	}

	private void enableLevels() {
		int amountOfLevelsPassed = GameObject.Find("ProgressTracker").GetComponent<ProgressTracker>().progress;
		for (int i = 1; i <= AMOUNT_OF_LEVELS; i++) {
			// Button i is interactable when progress is at least i; progress 2 unlocks
			// level1button and level2button and locks 3 and 4.
			if (amountOfLevelsPassed >= i) {
				transform.FindChild("LevelSelector").FindChild("level" + i + "button").GetComponent<UnityEngine.UI.Button>().interactable = true;
			}
			else {
				transform.FindChild("LevelSelector").FindChild("level" + i + "button").GetComponent<UnityEngine.UI.Button>().interactable = false;
			}
		}
	}
}
