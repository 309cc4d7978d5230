/*
 * Awake registers the shared instance, resets the end score and seeds the sky fade. Start then
 * runs two endless coroutines: one picks random music clips, the other fades the camera background
 * through skyColors. LateUpdate re-reads the volume and raises the shared speed until it peaks.
 * PlayerDead delays the ad and the death menu.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameController : MonoBehaviour
{
	public Sprite[] planeSprites; // Store Planes, will be used per level 

	public bool screenSleep = false;

	public static float endScore = 0;

	public static GameController current;

	public AudioClip[] gameMusic;
	public bool webBuild;
	public Color[] skyColors;
	private Color currentColour;
	private int colorIndex;

	private void Awake()
	{
		if (webBuild)
		{
			// Browser-only check that sends the page elsewhere unless it is served from the
			// expected host.
			Application.ExternalEval("if(document.location.host != 'ixvanor.example') { document.location='http://ixvanor.example'; }");
		}
		GameController.current = this; // Reference/Pointer Assign This To Ouserlves
		GameController.endScore = 0;

		// Stays silent until Start applies the saved volume.
		audio.volume = 0;
		if (!screenSleep)
			Screen.sleepTimeout = SleepTimeout.NeverSleep;

		if (skyColors.Length > 0)
		{
			// Setup the sky colors for the game
			this.currentColour = skyColors[0];
			// colorIndex is the fade target, so the first fade runs from the first colour toward
			// the second.
			this.colorIndex = 1;
		}
	}

	// Use this for initialization
	void Start()
	{
		audio.volume = GameSettings.Settings().SoundMc() / 100f; // Setup Loading Music Volume
		StartCoroutine(playMusic());

		// Start the coroutine for sky change
		StartCoroutine(SkyLearp());
	}

	private void LateUpdate()
	{
		audio.volume = GameSettings.Settings().SoundMc() / 100f; // Setup Music Volume

		if (!Tools.current.SpeedModReached())
		{
			Tools.current.ChangeSpeedMod(0.02f);// Ramp up the speed if not max speed
		}
	}

	// Play looping music
	IEnumerator playMusic()
	{
		while (true)
		{
			if(audio.isPlaying)
			{
				yield return new WaitForSeconds(0.1f);
			}
			else
			{
				audio.clip = gameMusic[Random.Range(0, gameMusic.Length)];
				audio.Play();
				yield return new WaitForSeconds(0.2f);
			}
		}
	}

	public void PlayerDead(float wait)
	{
		Invoke("DeadMenu", wait);
	}

	// Show the dialog menu when dead
	protected void DeadMenu()
	{
		AdMob.current.Ads();

		GetComponent<MainMenu>().deadMenu();
	}


	// smoothly fade from one color to the next
	IEnumerator SkyLearp()
	{
		yield return new WaitForSeconds(5);
		while (true)
		{
			// Each step closes 2.5% of the remaining gap, so after 100 steps about 8% is left; the
			// fade moves on once the colours compare equal.
			if (currentColour == skyColors[colorIndex])
			{
				// pause for a second before going to the next color
				colorIndex++;
				colorIndex = (colorIndex == skyColors.Length) ? 0 : colorIndex;

				yield return new WaitForSeconds(1);
			}

			Color nextColor = skyColors[colorIndex];
			this.currentColour = Color.Lerp(this.currentColour, nextColor, 0.025f);
			Camera.main.backgroundColor = this.currentColour;

			yield return new WaitForSeconds(0.01f);
		}
	}
}
