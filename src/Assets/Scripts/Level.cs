/*
 * Builds and runs one level. Start registers with the in-game UI, starts a timer, spawns the dude,
 * mouse, mousehole, background and button/door manager as children placed per whichLevel, then has
 * the WallManager build walls. Each frame it checks for escape to toggle pause and ends the level
 * once more than 30 seconds pass. gameOver and levelSuccessful both despawn walls, switch menus,
 * play a sound and destroy the level object, and success also reports whichLevel+1 as progress.
 */
using UnityEngine;

public class Level : MonoBehaviour {
	private SimpleTimer timer;

	/// <summary>
	/// Must be set before Start runs; Menu.makeLevel assigns it right after Instantiate, and it is
	/// also passed to the button/door manager.
	/// </summary>
	public int whichLevel;
	// Use this for initialization
	void Start () {

		GameObject.Find("Menu").transform.FindChild("InGame").GetComponent<InGameUI>().initialize(this);

		// Starting a new simple timer that keeps track of how long you have been i this level.
		timer = new SimpleTimer();
		timer.start();

		// The rename lets GameObject.Find("Level") in Menu.quitLevel locate this object.
		transform.name = "Level";
		
		//starting the makings
		makeDude();
		makeMouse();
		makeMousehole();
		makeBackground();
		makeButtonDoorManager();
		GameObject.Find("wallsParent").GetComponent<WallManager>().makeWalls();
	}
	
	// Update is called once per frame
	void Update () {
		keyboardInputs();
		checkForTimeOver();
	}
	
	private void keyboardInputs() {

		if (Input.GetKeyDown("escape")){
			GameObject.Find("Menu").GetComponent<Menu>().togglePause();
		}
	}
	
	/// <summary>
	/// A value outside 1 to 4 leaves the dude at the prefab's own position.
	/// </summary>
	private void makeDude() {
		GameObject Dude = Instantiate(Resources.Load("Prefabs/dude")) as GameObject;
		Dude.transform.SetParent(transform);
		Dude.transform.name = "dude";
		if (whichLevel == 1) {
			Dude.transform.position = new Vector3(1f, 6f, 0);
		}
		if (whichLevel == 2) {
			Dude.transform.position = new Vector3(-5f, 6f, 0);
		}
		if (whichLevel == 3) {
			Dude.transform.position = new Vector3(1f, 6f, 0);
		}
		if (whichLevel == 4) {
			Dude.transform.position = new Vector3(1f, 6f, 0);
		}
	}
	
	private void makeMouse() {
		GameObject mouse = Instantiate(Resources.Load("Prefabs/mouse")) as GameObject;
		mouse.transform.SetParent(transform);
		mouse.transform.name = "mouse";
		if (whichLevel == 1) {
			mouse.transform.position = new Vector3(-3f, 0.5f, 0);
		}
		else if (whichLevel == 2) {
			mouse.transform.position = new Vector3(-3f,0, 0);
		}
		else if (whichLevel == 3) {
			mouse.transform.position = new Vector3(-5f, -2.8f, 0);
		}
		else if (whichLevel == 4) {
			mouse.transform.position = new Vector3(-3f, -2f, 0);	
		}
	}
	
	private void makeMousehole() {
		GameObject mousehole = Instantiate(Resources.Load("Prefabs/mousehole")) as GameObject;
		mousehole.transform.SetParent(transform);
		mousehole.transform.name = "mousehole";

		if (whichLevel == 1) {
			mousehole.transform.position = new Vector3(4f, -2f, 0);
		}
		if (whichLevel == 2) {
			mousehole.transform.position = new Vector3(4f, -2f, 0);
		}
		if (whichLevel == 3) {
			mousehole.transform.position = new Vector3(1f, 1f, 0);
		}
		if (whichLevel == 4) {
			mousehole.transform.position = new Vector3(-6f, -2f, 0);
		}
	}

	private void makeButtonDoorManager() {
		GameObject dbm = Instantiate(Resources.Load("ButtonStuff/ButtonDoorManager")) as GameObject;
		dbm.transform.SetParent(transform);
		dbm.transform.name = "buttonDoorManager";
		dbm.GetComponent<DoorButtonManager>().initialize(whichLevel);
	}

	private void makeBackground(){
		GameObject background = Instantiate (Resources.Load("Prefabs/LevelBackground")) as GameObject;
		background.transform.SetParent(transform);
		background.transform.name = "background";

	}
	public void gameOver(){
		print ("Game over!");
		GameObject.Find("wallsParent").GetComponent<WallManager>().despawnWalls();
		GameObject.Find("Menu").GetComponent<Menu>().goToMenu("GameOver");
		GameObject.Find("SfxManager").GetComponent<SfxManager>().gameOverSound();
		// Destroying the level also removes the children it spawned.
		Destroy (gameObject);
	}
	public void levelSuccessful(){
		print ("you won gz");
		GameObject.Find("wallsParent").GetComponent<WallManager>().despawnWalls();
		GameObject.Find("Menu").GetComponent<Menu>().goToMenu("LevelSuccessful");
		// Clearing level 2 passes 3, and Menu.enableLevels unlocks every button numbered up to the
		// tracker's progress.
		GameObject.Find("ProgressTracker").GetComponent<ProgressTracker>().updateProgress(whichLevel+1);
		GameObject.Find("SfxManager").GetComponent<SfxManager>().levelSuccessfulSound();
		Destroy (gameObject);
	}
	public int getSecondsElapsed(){
		// Integer division truncates, so 30999 ms gives 30 seconds.
		int seconds = (int) timer.getElapsedTime()/1000;
		return seconds;
	}
	private void checkForTimeOver(){
		// The comparison is strict, so the level ends once 31 whole seconds have passed, at 31000
		// ms.
		if (getSecondsElapsed() > 30)
			gameOver();
	}
}
