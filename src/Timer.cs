using UnityEngine;

/// <summary>
/// The game clock: Time.time less all the time spent paused, so it stands still while the game is
/// paused. Pausing does not stop Time.time itself.
/// </summary>
public static class Timer
{
	private static bool paused;

	private static float pauseStartTime;

	private static float pausedDuration;

	public static float getTime()
	{
		if (Timer.paused)
		{
			return Timer.pauseStartTime - Timer.pausedDuration;
		}
		return Time.time - Timer.pausedDuration;
	}

	public static void pause()
	{
		if (Timer.paused)
		{
			return;
		}
		Timer.paused = true;
		Timer.pauseStartTime = Time.time;
	}

	/// <summary>
	/// The time spent paused is added to the total, so getTime carries on from where it stopped.
	/// </summary>
	public static void unPause()
	{
		if (!Timer.paused)
		{
			return;
		}
		Timer.pausedDuration += Time.time - Timer.pauseStartTime;
		Timer.paused = false;
	}
}
