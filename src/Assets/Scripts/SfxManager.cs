/*
 * Plays one-shot sound effects through one AudioSource and hands control back to menu music after
 * a result sound. The game-over and level-success sounds stop the AudioSource on the object named
 * MusicManager. Update then watches the playing clip and, in its last second, asks MusicManager
 * once for delayed menu music.
 */
using UnityEngine;

public class SfxManager : MonoBehaviour {

	private AudioSource audioSource;

	private AudioClip buttonSnd;
	private AudioClip gameOverSnd;
	private AudioClip levelSuccessfulSnd;
	/// <summary>
	/// The two result methods reset this, so menu music is requested only once for each result
	/// sound.
	/// </summary>
	private bool playing_menu;

	// Use this for initialization
	void Start () {
		audioSource = GetComponent<AudioSource> ();
		audioSource.loop = false;

		buttonSnd = Resources.Load ("Music/Sfx/knapp") as AudioClip;
		gameOverSnd = Resources.Load ("Music/Sfx/defeat") as AudioClip;
		levelSuccessfulSnd = Resources.Load ("Music/Sfx/victory") as AudioClip;
	}
	
	// Update is called once per frame
	void Update () {
		// The button clip is left out, so clicks never start menu music; for example, a 5-second
		// clip triggers the request once its time reaches 4.
		if (audioSource.isPlaying && audioSource.clip != buttonSnd) {
			if (audioSource.time >= audioSource.clip.length - 1f && !playing_menu) {
				GameObject.Find ("MusicManager").GetComponent<MusicManager> ().menuMusicWithDelay();
				playing_menu = true;
			}
		}
	}

	public void buttonSound() {
		audioSource.clip = buttonSnd;
		audioSource.Play ();
	}

	public void gameOverSound () {
		playing_menu = false;
		GameObject.Find ("MusicManager").GetComponent<AudioSource> ().Stop ();
		audioSource.clip = gameOverSnd;
		audioSource.Play ();
	}

	public void levelSuccessfulSound () {
		playing_menu = false;
		GameObject.Find ("MusicManager").GetComponent<AudioSource> ().Stop ();
		audioSource.clip = levelSuccessfulSnd;
		audioSource.Play ();
	}
}
