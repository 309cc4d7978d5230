/*
 * Unit checks on the game's rules outside a full level. Saved settings and high scores are checked
 * through fresh GameSettings objects, along with the object pool cap, the speed cap, and which
 * collisions pay or cost. Some tests still start a game to check one collision or pitch in place.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class Rules : Session
{

	/// <summary>
	/// Each call adds a new GameSettings, so it reads what the earlier ones saved to PlayerPrefs.
	/// </summary>
	static GameSettings Settings()
	{
		return new GameObject("settings").AddComponent<GameSettings>();
	}

	[Fact]
	public void GameSettingsWriteDefaultsThenReadWhatWasSaved()
	{
		GameSettings first = Settings();
		// A first read with no saved prefs writes the defaults.
		Assert.Equal(35, PlayerPrefs.GetFloat("soundFx"));
		Assert.Equal(10, PlayerPrefs.GetFloat("soundMc"));
		Assert.Equal(1, PlayerPrefs.GetInt("pitchInvert"));
		Assert.Equal(0, PlayerPrefs.GetFloat("scores3"));

		first.SetSoundMc(55.5f);
		first.SetSoundFx(-3);
		first.SetPitchInvert(false);
		first.SetPlayerPlane(9);
		first.SetScore(700, 0);
		// The first object still shows 0, so it holds the scores it read when made. Only a new
		// object sees the 700.
		Assert.Equal(0, first.Scores()[0]);

		GameSettings next = Settings();
		Assert.Equal(55.5f, next.SoundMc());
		// Out-of-range values are clamped: −3 gives 0, plane 9 gives 3, and 250 gives 100.
		Assert.Equal(0, next.SoundFx());
		Assert.False(next.PitchInvert());
		Assert.Equal(3, next.PlayerPlane());
		Assert.Equal(700, next.Scores()[0]);
		next.SetSoundMc(250);
		Assert.Equal(100, next.SoundMc());
	}

	[Fact]
	public void SaveScorePushesLowerScoresDownAndKeepsBetterOnes()
	{
		GameSettings settings = Settings();
		settings.SetScore(900, 0);
		settings.SetScore(500, 1);
		settings.SetScore(100, 2);
		settings.SetScore(50, 3);
		Settings();
		new GameObject("Points").AddComponent<TextMesh>();
		PlayerScore score = new GameObject("plane").AddComponent<PlayerScore>();
		Host.Frame();

		// Just after the start the score is below all four saved ones, so nothing is saved.
		Assert.False(score.SaveScore());
		Assert.Equal(new float[] { 900, 500, 100, 50 }, Settings().Scores());

		// Adding 600 − current score leaves exactly 600. It goes in second and pushes 50 off the
		// end.
		score.addScore(600 - score.Score(), false);
		Assert.True(score.SaveScore());
		Assert.Equal(new float[] { 900, 600, 500, 100 }, Settings().Scores());
	}

	[Fact]
	public void ObjectPoolerHandsBackInactiveObjectsAndGrowsToItsCap()
	{
		ObjectPooler pooler = new ObjectPooler(Host.Prefab(new GameObject("Pole")), 2);
		pooler.init(3);
		GameObject a = pooler.GetPooledObject();
		// The same inactive object comes back until it is switched on.
		Assert.Same(a, pooler.GetPooledObject());
		a.SetActive(true);
		GameObject b = pooler.GetPooledObject();
		Assert.NotSame(a, b);
		b.SetActive(true);
		GameObject c = pooler.GetPooledObject();
		Assert.NotNull(c);
		c.SetActive(true);
		// With three objects active, the pool gives null.
		Assert.Null(pooler.GetPooledObject());
	}

	[Fact]
	public void SpeedModRisesAndStopsAtTheTopOfItsRange()
	{
		Tools tools = new GameObject("tools").AddComponent<Tools>();
		tools.speedMod = 1;
		tools.speedModRange = new Vector2(1, 1.05f);
		Time.deltaTime = 0.5f;
		tools.ChangeSpeedMod(0.02f);
		// 0.02 × deltaTime 0.5 adds 0.01 per call. Five more calls would reach 1.06, but the value
		// stops at 1.05.
		Assert.Equal(1.01f, tools.SpeedMod(), 4);
		Assert.False(tools.SpeedModReached());
		for (int i = 0; i < 5; i++)
			tools.ChangeSpeedMod(0.02f);
		Assert.Equal(1.05f, tools.SpeedMod());
		Assert.True(tools.SpeedModReached());
	}

	[Fact]
	public void BirdsSplatOnObstaclesButPassOtherThings()
	{
		Game();
		float score = Score();
		GameObject overBarn = Place("Bird", 0, -5);
		Place("RedBarn", 0, -5);
		GameObject grounded = Place("Bird", 3, -6.8f);
		Do("wait 0.1");
		Assert.True(overBarn.activeSelf);
		Assert.False(grounded.activeSelf);
		Assert.Single(Active("BirdSplat(Clone)"));
		// The bird over the barn keeps flying and the low one splats. A gain of 0 to 3 is only the
		// running score, so no bird hit the plane.
		Assert.InRange(Score() - score, 0, 3);
	}

	[Fact]
	public void AShotCratePaysWithoutArmingTheGun()
	{
		Game();
		float score = Score();
		Place("DropItem", 5);
		Place("bullet", 4.5f);
		Do("wait 0.1");
		// Shooting the crate pays 250 or 500 but leaves the gun off.
		Assert.InRange(Score() - score, 250, 503);
		Assert.False(Gun.current.IsFiring());
	}

	[Fact]
	public void DropsAreCansOrCratesWhileGasIsHigh()
	{
		Game("DropItemSpawner");
		System.Collections.Generic.List<string> dropped = new System.Collections.Generic.List<string>();
		for (int i = 0; i < 8; i++)
		{
			GasMeter.current.Refill(100);
			// Gas is kept full over eight rounds of 8 s, and both kinds of drop appear.
			Do("wait 8");
			dropped.AddRange(Host.objects.Where(o => o.activeInHierarchy && o.name.StartsWith("Drop") && o.name.EndsWith("(Clone)")).Select(o => o.name));
		}
		Assert.Contains("DropItem(Clone)", dropped);
		Assert.Contains("DropGas(Clone)", dropped);
	}

	[Fact]
	public void ABarnPaysOnceUntilItIsUsedAgain()
	{
		Game();
		GameObject barn = Place("RedBarn");
		Do("wait 0.1");
		float paid = Score();
		barn.transform.position = new Vector3(20, -3, 0);
		Do("wait 0.1");
		barn.transform.position = Player().transform.position;
		Do("wait 0.1");
		// Touching the same barn again pays only running score, up to 10. Once it is switched off
		// and placed again, it pays 500.
		Assert.InRange(Score() - paid, 0, 10);
		barn.SetActive(false);
		Place("RedBarn");
		Do("wait 0.1");
		Assert.InRange(Score() - paid, 500, 510);
	}

	[Fact]
	public void PitchFollowsTheInvertSettingAndStopsAtTheBoundsButNotBackFromThem()
	{
		Game();
		Transform plane = Player().transform;
		Do("axis Vertical 1", "wait 0.2");
		Assert.True(plane.position.y < 2);
		// With invert on by default, stick up turns the nose 20 to 60 degrees down. The plane
		// sinks to −3, and after invert is off it climbs to 4.
		Assert.InRange(plane.eulerAngles.z, 300, 340);
		Do("wait 3");
		Assert.Equal(-3, plane.position.y, 3);
		GameSettings.Settings().SetPitchInvert(false);
		Do("wait 4");
		Assert.Equal(4, plane.position.y, 3);
		Do("axis Vertical -1", "wait 0.2");
		// Pushing the other way from the upper bound still moves the plane, so the bound does not
		// trap it.
		Assert.True(plane.position.y < 4);
	}
}
