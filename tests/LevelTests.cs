/*
 * Plays whole levels through the game's commands and checks the scene that results: which objects
 * exist, where the dude and mouse stand, which sprites and colliders are on, what the timer reads
 * and which clips play. Each test builds a fresh scene with startLevel, then moves the dude with
 * walkTo or waveAt, whose wave draws the mouse toward him.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest {
	[Theory]
	[InlineData(1, "Music/levelf12", -3f, 0.5f, 2f, 2)]
	[InlineData(3, "Music/levelf34", -5f, -2.8f, -3.4f, 10)]
	public void aLevelStartsWithItsPartsWallsClockAndMusic (int level, string song, float mouseX, float mouseY, float doorX, int doorsAndButtons) {
		// Saving the level as progress first makes its selector button clickable, so startLevel
		// really enters level 3.
		PlayerPrefs.SetInt("progress", level);
		startLevel(level);
		foreach (string part in new[] { "dude", "mousehole", "background", "wall", "InGame" })
			Assert.NotNull(GameObject.Find(part));
		Assert.Equal(mouseX, GameObject.Find("mouse").transform.position.x, 3);
		Assert.Equal(mouseY, GameObject.Find("mouse").transform.position.y, 3);
		Assert.Equal(doorX, GameObject.Find("Door1").transform.position.x, 3);
		Assert.Equal(doorsAndButtons, GameObject.Find("buttonDoorManager").transform.childCount);
		Assert.Equal("30", find<Text>("Timer").text);
		Assert.Equal(song, find<AudioSource>("MusicManager").clip.name);
	}

	[Fact]
	public void theDudeWalksInsideTheScreenAndWaves () {
		startLevel(1);
		SpriteRenderer dude = find<SpriteRenderer>("dude");
		// Moving right shows the left-walking sprite mirrored by flipX; 200 frames of A end near x
		// -8, where the screen edge stops him.
		run("wait 30", "hold D 10");
		Assert.Equal(2f, dude.transform.position.x, 3);
		Assert.StartsWith("Prefabs/Sprites/Dude/walkLeft0", dude.sprite.name);
		Assert.True(dude.flipX);
		run("hold A 200");
		Assert.InRange(dude.transform.position.x, -8.5f, -8f);
		Assert.False(dude.flipX);
		run("hold W 5");
		Assert.StartsWith("Prefabs/Sprites/Dude/walkUp0", dude.sprite.name);
		Assert.InRange(dude.transform.position.y, 3.5f, 3.8f);
		run("press Space", "wait 1");
		Assert.StartsWith("Prefabs/Sprites/Dude/WaveFrontView0", dude.sprite.name);
	}

	[Fact]
	public void theMouseRunsToTheWaveUntilAClosedDoorStopsIt () {
		startLevel(1);
		// The mouse starts at x -3, so it runs right, flipped, and stops between 0.8 and 1, short
		// of the closed Door1 at x 2.
		walkTo(5, -1);
		run("press Space", "wait 10");
		SpriteRenderer mouse = find<SpriteRenderer>("mouse");
		Assert.StartsWith("Prefabs/Sprites/Mouse/walk0", mouse.sprite.name);
		Assert.True(mouse.flipX);
		run("wait 200");
		Assert.InRange(mouse.transform.position.x, 0.8f, 1f);
	}

	[Fact]
	public void aButtonOpensItsDoorsClosesOthersAndActsOnce () {
		PlayerPrefs.SetInt("progress", 4);
		startLevel(4);
		// The first button turns off Door1's collider; after three more buttons Door1 shows
		// spikes03 and Doors 3 to 5 are open. Waving at the first two buttons again ends with
		// Door1's collider back on.
		waveAt(-2, -2.5f);
		Assert.Equal("Music/Sfx/knapp", find<AudioSource>("SfxManager").clip.name);
		Assert.False(GameObject.Find("Door1").transform.GetChild(0).GetComponent<BoxCollider2D>().enabled);
		waveAt(-1.5f, 3);
		waveAt(1.5f, 3);
		waveAt(1, 1);
		Assert.Equal("Prefabs/Sprites/Spikes/spikes03", GameObject.Find("Door1").transform.GetChild(0).GetComponent<SpriteRenderer>().sprite.name);
		foreach (string door in new[] { "Door3", "Door4", "Door5" })
			Assert.False(GameObject.Find(door).transform.GetChild(2).GetComponent<BoxCollider2D>().enabled);
		waveAt(-1.5f, 3);
		waveAt(-2, -2.5f);
		Assert.True(GameObject.Find("Door1").transform.GetChild(0).GetComponent<BoxCollider2D>().enabled);
	}

	[Fact]
	public void reachingTheMouseholeWinsAndUnlocksTheNextLevel () {
		startLevel(1);
		// Two waves lead the mouse to the mousehole; winning raises the saved progress from 1 to
		// 2, and 200 frames later the menu music plays again.
		waveAt(-6, -2);
		waveAt(4, -2);
		Assert.NotNull(GameObject.Find("LevelSuccessful"));
		Assert.Null(GameObject.Find("Level"));
		Assert.Null(GameObject.Find("wall"));
		Assert.Equal(2, PlayerPrefs.GetInt("progress"));
		Assert.Equal("Music/Sfx/victory", find<AudioSource>("SfxManager").clip.name);
		run("wait 200");
		AudioSource music = find<AudioSource>("MusicManager");
		Assert.True(music.isPlaying && music.clip.name == "Music/menyf1");
	}

	[Fact]
	public void aTrapEndsTheLevel () {
		startLevel(1);
		// From its start at (-3, 0.5), a wave at (-3, -3) pulls the mouse straight down through
		// the trap at y -1.5.
		place<Trap>("trap", -3, -1.5f);
		waveAt(-3, -3);
		Assert.NotNull(GameObject.Find("GameOver"));
		Assert.Null(GameObject.Find("Level"));
		Assert.Equal("Music/Sfx/defeat", find<AudioSource>("SfxManager").clip.name);
	}

	[Fact]
	public void theMouseEatsItsCheeseThenFollowsWaves () {
		startLevel(1);
		Mouse mouse = find<Mouse>("mouse");
		// The cheese lies on that same path and is eaten within 60 frames with no wave; after that
		// a wave draws the mouse more than 1 up.
		mouse.cheese = place<Cheese>("cheese", -3, -1.5f);
		run("wait 60");
		Assert.Null(GameObject.Find("cheese"));
		Assert.True(mouse.cheese == null);
		float y = mouse.transform.position.y;
		run("press Space", "wait 40");
		Assert.True(mouse.transform.position.y > y + 1);
	}

	[Fact]
	public void theClockCountsDownGrowsAndEndsTheLevelAfterThirtySeconds () {
		// 20 ms frames make the clock follow real time: if each waited frame lasts that long, 1050
		// of them are 21 s, leaving about 9 of 30 and a font size of 21; 510 more pass the end.
		Program.frameMillis = 20;
		startLevel(1);
		run("wait 1050");
		Text timer = find<Text>("Timer");
		Assert.InRange(int.Parse(timer.text), 8, 10);
		Assert.Equal(30 - int.Parse(timer.text), timer.fontSize);
		run("wait 510");
		Assert.NotNull(GameObject.Find("GameOver"));
		Assert.Null(GameObject.Find("Level"));
	}

	[Fact]
	public void escapeTogglesPauseAndQuitLevelEndsInGameOver () {
		startLevel(1);
		run("press Escape");
		Assert.NotNull(GameObject.Find("Pause"));
		run("press Escape");
		Assert.Null(GameObject.Find("Pause"));
		run("press Escape", "click QuitLevel");
		Assert.NotNull(GameObject.Find("GameOver"));
		Assert.Null(GameObject.Find("Level"));
		Assert.Equal("Music/Sfx/defeat", find<AudioSource>("SfxManager").clip.name);
	}
}
