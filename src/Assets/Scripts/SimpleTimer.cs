// SimpleTimer.cs

using System;

/// <summary>
/// A wrapper for the DateTime class to allow easy elapsed time calculations.
/// </summary>
public class SimpleTimer
{
	/// <summary>
	/// The time that the timer is started.
	/// </summary>
	private DateTime StartTime;

	/// <summary>
	/// The last time that the ElapsedTime was queried.
	/// </summary>
	private DateTime LastTime;

	/// <summary>
	/// Whether or not the timer is currently running.
	/// </summary>
	private bool running;

	/// <summary>
	/// Number of Seconds the process has been paused since the last start/restart
	/// </summary>
	private double pausedTime;

	/// <summary>
	/// Whether or not the timer is currently paused.
	/// </summary>
	private bool paused;

	/// <summary>
	/// Time should be ignored until resume - we started to pause at.
	/// </summary>
	private DateTime pauseTime;

	/// <summary>
	/// Get the elapsed time since the timer was started.
	/// </summary>
	public double ElapsedTime
	{
		// Value is in milliseconds and throws when the timer is not running.
		get { return getElapsedTime(); }
	}

	/// <summary>
	/// Start the timer.
	/// </summary>
	public void start()
	{
		StartTime = System.DateTime.Now;
		// Clearing paused state here keeps a restart from carrying over pause time from the
		// previous run.
		pausedTime = 0;
		paused = false;
		running = true;
	}

	/// <summary>
	/// Restarts the timer.
	/// </summary>
	public void restart()
	{
		start();
	}

	/// <summary>
	/// Gets the elapsed time since the timer was started.
	/// </summary>
	/// <returns>The elapsed time.</returns>
	public double getElapsedTime()
	{
		if (!running) { throw new Exception("SimpleTimer not running! Must call start() prior to querying the Elapsed Time."); }




		if (paused)
		{
			TimeSpan span = pauseTime - StartTime;
			// While paused, time is measured up to the pause moment, so the value stays frozen.
			// pausedTime is in seconds, hence the factor 1000: 10 s since start with 3 s paused
			// gives 10000 - 3000 = 7000 ms.
			return span.TotalMilliseconds - pausedTime * 1000.0;
		}
		else
		{
			LastTime = System.DateTime.Now;
			TimeSpan span = LastTime - StartTime;
			return span.TotalMilliseconds - pausedTime * 1000.0;
		}

	}

	/// <summary>
	/// Gets the elapsed time since the timer was started and restarts the timer.
	/// </summary>
	/// <returns>The elapsed time and restart.</returns>
	public double GetElapsedTimeAndRestart()
	{
		// Read before restart(), which resets StartTime and pausedTime.
		double elapsedTime = getElapsedTime();
		restart();
		return elapsedTime;
	}

	/// <summary>
	/// Stops the timer.
	/// </summary>
	public void makeInactive()
	{
		running = false;
	}

	/// <summary>
	/// Determines whether this instance is running.
	/// </summary>
	/// <returns><c>true</c> if this instance is running; otherwise, <c>false</c>.</returns>
	public bool isRunning()
	{
		return running;
	}

	/// <summary>
	/// Pauses timer
	/// </summary>
	public void pause()
	{
		pauseTime = System.DateTime.Now;
		paused = true;
	}
	/// <summary>
	/// Resumes timer
	/// </summary>
	public void resume()
	{
		if (paused)
		{
			// Without a prior pause this adds nothing.
			pausedTime += (System.DateTime.Now - pauseTime).TotalSeconds;
		}
		paused = false;
	}
}
