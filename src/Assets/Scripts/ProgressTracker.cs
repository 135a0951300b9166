using UnityEngine;

public class ProgressTracker : MonoBehaviour {

	public int progress;

	// Use this for initialization
	void Start () {
		progress = load ();
		print ("Save file loaded. You have already unlocked " + progress + " levels.");
	}

	/* use this method to set the save progress
	 * should only be called from a game over state / won level state
	 */
	void save(){
		PlayerPrefs.SetInt ("progress", progress);
	}

	// Update is called once per frame
	void Update () {

	}

	// returns current progress
	int load() {
		if(PlayerPrefs.GetInt ("progress") >= 1){
			return PlayerPrefs.GetInt ("progress");
		} else {
			return 1;
		}
	}

	public void deleteAllProgress() {
		progress = 1;
		save ();
		print ("progress deleted. You have now unlocked " + progress + " levels in your save file");
	}

	public bool updateProgress(int which) {
		if (which > progress) {
			progress = which;
			save ();
			return true;
		} else {
			return false;
		}
	}
}
