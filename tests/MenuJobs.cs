/*
 * Drives the splash, main menu, plane choice, high scores, settings and pause menu by clicks,
 * slides and keys, then checks the drawn screen, loaded level and saved prefs.
 */
using UnityEngine;
using Xunit;

public class MenuJobs : Session
{
	[Fact]
	public void SplashBlendsItsColoursThenFadesToTheMenu()
	{
		Do("wait 4");
		Assert.Equal(0, Application.loadedLevel);
		// These compare with the Color operator, which allows a tiny difference, so an eased blend
		// counts once it arrives.
		Assert.True(Find("Logo").GetComponent<SpriteRenderer>().color == Color.white);
		Assert.True(Camera.main.backgroundColor == new Color(0.9f, 0.9f, 0.8f));
		float fade = Find("Fader").GetComponent<GUITexture>().color.a;
		Do("wait 0.5");
		Assert.True(Find("Fader").GetComponent<GUITexture>().color.a > fade);
		Do("wait 1.5");
		// By six seconds the fade has finished and the menu, level 1, is loaded.
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void MainMenuOffersItsButtonsAndQuitEnds()
	{
		Do("wait 6");
		Assert.Matches(@"Window [^\n]+\n  \[0\] Button Play\n  \[1\] Button High Scores\n  \[2\] Button Settings\n  \[3\] Button Quit", Screen());
		Do("click 3");
		Assert.True(Host.quit);
	}

	[Fact]
	public void PickingAPlaneSavesItAndFliesIt()
	{
		// Click 0 opens the plane choice and click 4 leads back, as the Play button is shown
		// again.
		Do("wait 6", "click 0", "click 4");
		Assert.Contains("[0] Button Play", Screen());
		Do("click 0");
		Assert.Contains("[2] Button plane 2", Screen());
		Do("click 2", "wait 0.5");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(2, PlayerPrefs.GetInt("playerPlane"));
		Assert.Equal("plane4", Find("Body").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal("plane5", Find("Propeller").GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void HighScoresListTheSavedScoresBestFirst()
	{
		PlayerPrefs.SetFloat("scores0", 900);
		PlayerPrefs.SetFloat("scores1", 450);
		Do("wait 6", "click 1");
		// Places with no saved score read 0.
		Assert.Contains("Label Place 1 :   900\n  Label Place 2 :   450\n  Label Place 3 :   0\n  Label Place 4 :   0", Screen());
		Do("click 0");
		Assert.Contains("[1] Button High Scores", Screen());
	}

	[Fact]
	public void SettingsAreShownRoundedKeptAcrossARestartAndSetTheVolumes()
	{
		Do("wait 6", "click 2", "slide 0 55.4", "slide 1 80", "toggle 2");
		string settings = Screen();
		// The box shows the value rounded to 55, and the slider keeps 55.4.
		Assert.Contains("Box  55\n  [0] Slider 55.4", settings);
		Assert.Contains("Label  80\n  [1] Slider 80\n  [2] Toggle off Invert Pitch", settings);
		Do("click 3");

		Restart();
		Do("wait 6", "click 2");
		Assert.Contains("[0] Slider 55.4", Screen());
		Assert.Contains("[2] Toggle off Invert Pitch", Screen());
		Do("click 3", "click 0", "click 1", "wait 0.5");
		// Both volumes are the saved settings divided by 100.
		Assert.Equal(0.554f, Find("GameController").GetComponent<AudioSource>().volume, 4);
		Assert.Equal(0.8f, Find("Plane(Clone)").GetComponent<AudioSource>().volume, 4);
		Assert.False(GameSettings.Settings().PitchInvert());
	}

	[Fact]
	public void PauseMenuStopsTimeAndLeadsBackOrToTheMenu()
	{
		Host.Load(2);
		Do("wait 1", "key Escape", "wait 0.1");
		string paused = Screen();
		Assert.Contains("[0] Button Continue", paused);
		Do("wait 1");
		// While paused the screen stays the same after a second, so time has stopped.
		Assert.Equal(paused, Screen());

		Do("click 0", "wait 1");
		Assert.NotEqual(paused, Screen());
		Do("key Escape", "key Escape");
		// A second Escape resumes, leaving timeScale at 1.
		Assert.Equal(1, Time.timeScale);

		Do("key Escape", "click 1", "click 3");
		// From the pause menu, click 1 then click 3 come back to it.
		Assert.Contains("[0] Button Continue", Screen());
		Do("click 2");
		Assert.Equal(1, Application.loadedLevel);
	}
}
