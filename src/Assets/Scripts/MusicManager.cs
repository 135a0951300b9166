/*
 * Plays one looping clip at a time on this object's AudioSource, switching between a menu track
 * and two level tracks.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {

	private AudioSource audioSource;
	private AudioClip menuSong;
	private AudioClip levelSong;
	private AudioClip levelSongHard;
	// Use this for initialization
	void Start () {
		menuSong = Resources.Load ("Music/menyf1") as AudioClip;
		levelSong = Resources.Load ("Music/levelf12") as AudioClip;
		levelSongHard = Resources.Load ("Music/levelf34") as AudioClip;
		// The public methods use audioSource, so they work only after Start has run.
		audioSource = GetComponent<AudioSource>();
		audioSource.loop = true;
		menuMusic ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void levelMusic(){
		audioSource.clip = levelSong;
		audioSource.Play();
	}
	public void levelMusicIntense(){
		audioSource.clip = levelSongHard;
		audioSource.Play();
	}
	public void menuMusic(){
		audioSource.clip = menuSong;
		audioSource.Play();
	}
	public void menuMusicWithDelay() {
		audioSource.clip = menuSong;
		// Same menu clip, but playback begins two seconds after the call.
		audioSource.PlayDelayed (2f);
	}
}
