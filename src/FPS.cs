using UnityEngine;

/// <summary>
/// Counts frames over windows of about one second and shows the last count.
/// </summary>
public class FPS : MonoBehaviour {									//Class

	private float timeA;

	public int fps;
	public int lastFPS;
	public GUIStyle textStyle;

	// Use this for initialization
	void Start ()														//Starter
	{
		// Setting maxQueuedFrames to 0 stops the driver from buffering frames ahead.
		QualitySettings.maxQueuedFrames = 0;

		timeA = Time.timeSinceLevelLoad;
	}
	
	// Update is called once per frame
	void Update ()														//Update
	{
		if (Time.timeSinceLevelLoad - timeA <= 1)
		{
			fps++;
		}else{
			// The frame that closes the window is counted here, hence the plus one.
			lastFPS = fps + 1;
			timeA = Time.timeSinceLevelLoad;
			fps = 0;
		}
	}

	void OnGUI()														//GUI
	{
		// The fixed position is in raw screen pixels; this GUI is not scaled.
		GUI.Label(new Rect(450,5, 30, 30), "" + lastFPS, textStyle); 
	}
}//Class
