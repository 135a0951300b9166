/*
 * Tests SimpleTimer against real time in milliseconds and ProgressTracker against the saved prefs.
 */
using System;
using System.Threading;
using UnityEngine;
using Xunit;

public class ScriptTests : GameTest {
	[Fact]
	public void timerCountsLeavesOutPausesAndRestarts () {
		SimpleTimer timer = new SimpleTimer();
		timer.start();
		Thread.Sleep(100);
		// Paused, the elapsed time stays fixed through 300 ms of sleep; resuming adds only the
		// time since, and restart counts again from zero even when paused.
		timer.pause();
		double beforePause = timer.getElapsedTime();
		Assert.InRange(beforePause, 100, 1000);
		Thread.Sleep(300);
		Assert.Equal(beforePause, timer.getElapsedTime(), 6);
		timer.resume();
		Thread.Sleep(100);
		Assert.InRange(timer.getElapsedTime() - beforePause, 100, 299);
		timer.restart();
		Assert.InRange(timer.getElapsedTime(), 0, 99);
		timer.pause();
		timer.restart();
		Thread.Sleep(100);
		Assert.InRange(timer.getElapsedTime(), 100, 299);
	}

	[Fact]
	public void timerNotRunningThrows () {
		Assert.Throws<Exception>(() => new SimpleTimer().getElapsedTime());
	}

	[Fact]
	public void progressStartsAtOneAndSavesOnlyAHigherLevel () {
		ProgressTracker tracker = new GameObject("ProgressTracker").AddComponent<ProgressTracker>();
		// Progress is read only after a frame has run; the second tracker reads the 3 saved by the
		// first, since the lower 2 was refused.
		Engine.runFrame();
		Assert.Equal(1, tracker.progress);
		Assert.True(tracker.updateProgress(3));
		Assert.False(tracker.updateProgress(2));
		ProgressTracker next = new GameObject("ProgressTracker").AddComponent<ProgressTracker>();
		Engine.runFrame();
		Assert.Equal(3, next.progress);
		next.deleteAllProgress();
		Assert.Equal(1, next.progress);
		Assert.Equal(1, PlayerPrefs.GetInt("progress"));
	}
}
