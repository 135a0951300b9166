/*
 * Shows a 30-second countdown for the given level in the Text on the first child.
 */
using UnityEngine;
using UnityEngine.UI;

public class InGameUI : MonoBehaviour {
	private Transform timerText;
	private Level level;
	
	// Use this for initialization
	void Start () {
	
	}

	public void initialize(Level lvl) {
		timerText = transform.GetChild(0);
		level = lvl;
	}

	// Update is called once per frame
	void Update () {
		if (level != null){
			int secondsLeft = 30 - level.getSecondsElapsed();
			timerText.GetComponent<Text>().text = secondsLeft.ToString();
			// In the last ten seconds the font grows one point per second, e.g. 10 left gives size
			// 20.
			if (secondsLeft < 11)
				timerText.GetComponent<Text>().fontSize = 30 - secondsLeft;
		}
	}
}
