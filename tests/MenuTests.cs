/*
 * Checks the menu screens from a fresh scene: what is shown at start, moving between Main and the
 * level selector, which level buttons the saved progress unlocks, deleting progress, and quitting
 * through Program.Main reading commands from standard input.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest {
	[Fact]
	public void startingShowsMainWithMenuMusicAndTheSavedProgress () {
		PlayerPrefs.SetInt("progress", 2);
		Program.makeScene();
		Assert.NotNull(GameObject.Find("Main"));
		// Until reached, the in-game, pause and result screens and the level's wall are absent.
		foreach (string hidden in new[] { "LevelSelector", "InGame", "Pause", "GameOver", "LevelSuccessful", "wall" })
			Assert.Null(GameObject.Find(hidden));
		AudioSource music = find<AudioSource>("MusicManager");
		Assert.Equal("Music/menyf1", music.clip.name);
		Assert.True(music.isPlaying && music.loop);
		Assert.Contains("You have already unlocked 2 levels.", output.ToString());
	}

	[Fact]
	public void playOpensTheLevelSelectorAndBackReturns () {
		Program.makeScene();
		run("click Play");
		Assert.Null(GameObject.Find("Main"));
		Assert.NotNull(GameObject.Find("LevelSelector"));
		run("click Back");
		Assert.NotNull(GameObject.Find("Main"));
		Assert.Null(GameObject.Find("LevelSelector"));
	}

	[Fact]
	public void onlyLevelsUpToTheProgressCanStart () {
		PlayerPrefs.SetInt("progress", 2);
		Program.makeScene();
		run("click Play");
		Assert.True(find<Button>("level2button").interactable);
		Assert.False(find<Button>("level3button").interactable);
		// Clicking a locked button only prints a notice and stays in the selector.
		run("click level3button");
		Assert.Contains("level3button can't be clicked.", output.ToString());
		Assert.Null(GameObject.Find("Level"));
		Assert.NotNull(GameObject.Find("LevelSelector"));
	}

	[Fact]
	public void deleteProgressGoesBackToOneLevelAndSavesIt () {
		PlayerPrefs.SetInt("progress", 3);
		Program.makeScene();
		run("click DeleteProgress", "click Play");
		Assert.Equal(1, PlayerPrefs.GetInt("progress"));
		Assert.False(find<Button>("level2button").interactable);
		// The prefs file set for this test is kept, so the fresh scene reads the saved 1.
		Engine.reset();
		Program.makeScene();
		Assert.EndsWith("You have already unlocked 1 levels.\n", output.ToString());
	}

	[Fact]
	public void quitPrintsItsLineAndEndsTheProgram () {
		// After Quit, the later Play click must have no effect.
		Console.SetIn(new StringReader("click Quit\nclick Play\n"));
		Program.Main();
		Assert.Contains("Nå hadde du egentlig lukka spillet", output.ToString());
		Assert.Null(GameObject.Find("LevelSelector"));
	}
}
