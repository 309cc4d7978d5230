using UnityEngine;

/// <summary>
/// A plain class with no state. Pausing sets the global time scale and pauses all audio.
/// </summary>
public class Pauser {

	public Pauser()
	{
	}

	public void Pause()
	{
		Time.timeScale = 0.0f;
		AudioListener.pause = true;
	}

	public void Unpause()
	{
		Time.timeScale = 1.0f;
		AudioListener.pause = false;
	}

	public void Shift(float shiftTo, float shiftBy)
	{
		// The Lerp factor grows with total time since start, so later calls jump most or all of
		// the way to shiftTo.
		Time.timeScale = Mathf.Lerp(Time.timeScale, shiftTo, shiftBy * Time.time);
	}
}
