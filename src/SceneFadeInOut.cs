/*
 * Fades a full-screen GUITexture. While sceneStarting, Update fades toward clear and finishes at
 * alpha 0.05. Other code must call EndScene each frame to fade to black and load scene 1 at alpha
 * 0.95.
 */
using UnityEngine;

public class SceneFadeInOut : MonoBehaviour 
{
	public float fadeSpeed = 1.5f;
	public bool sceneStarting = true;

	void Awake()
	{
		guiTexture.pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);	
	
		if(!sceneStarting)
		{
			guiTexture.color = Color.clear;
		}
	}

	void Update()
	{
		if(sceneStarting)
		{
			StartScene();
		}
	}

	void FadeToClear()
	{
		// Each frame closes about fadeSpeed*deltaTime of the gap, never reaching the target, hence
		// the thresholds.
		guiTexture.color = Color.Lerp(guiTexture.color, Color.clear, fadeSpeed*Time.deltaTime);
	}

	void FadeToBlack()
	{
		guiTexture.color = Color.Lerp(guiTexture.color, Color.black, fadeSpeed * Time.deltaTime);
	}

	void StartScene()
	{
		FadeToClear();

		if(guiTexture.color.a <= 0.05f)
		{
			guiTexture.color = Color.clear;
			guiTexture.enabled = false;
			sceneStarting = false;
		}
	}

	// ===----  Outside  ----=== 

	public void EndScene()
	{
		guiTexture.enabled = true;
		FadeToBlack();

		if(guiTexture.color.a >= 0.95f)
			Application.LoadLevel(1);
	}
}//Class
