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
		// Each call eases a step toward shiftTo, in proportion to the frame's time.
		Time.timeScale = Mathf.Lerp(Time.timeScale, shiftTo, shiftBy * Time.deltaTime);
	}
}
