/*
 * Plays the game level end to end and checks what the player would see. Each test starts a game,
 * sometimes with one spawner, then runs steps such as wait, touch, axis and click in game time. It
 * then checks positions, score, gas, active clones, saved PlayerPrefs and the text of the drawn
 * screen. Objects are dropped in with Place, so one collision can be checked on its own.
 */
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;
using Xunit;

public class GameJobs : Session
{
	[Fact]
	public void PlaneFliesInThenAFingerAboveOrBelowTheCentreSteersIt()
	{
		Levels.Register(true);
		Game();
		Transform plane = Player().transform;
		Assert.InRange(plane.position.x, -4, -3.5f);
		// The two touches fall on opposite sides of the 360 centre line of the 720-high screen, so
		// the plane dives after the first and climbs back after the second.
		Do("touch 640 600", "wait 1");
		float dived = plane.position.y;
		Assert.True(dived < 0);
		Do("touch 640 100", "wait 2");
		Assert.True(plane.position.y > dived);
	}

	[Fact]
	public void ScoreCountsUpAboutTwentyASecond()
	{
		Game();
		float before = Score();
		Do("wait 3");
		// Three seconds at twenty points a second give 60, and the range allows two either side.
		Assert.InRange(Score() - before, 58, 62);
		Assert.Equal(Score().ToString(), Find("Points").GetComponent<TextMesh>().text);
	}

	[Fact]
	public void GasDrainsSputtersBelowFifteenAndRunsOutIntoGameOver()
	{
		Game();
		GasMeter meter = GasMeter.current;
		float gas = meter.gas;
		Do("wait 2");
		// Two seconds take 4 × gasConsumption, so the meter drains at twice gasConsumption per
		// second.
		Assert.Equal(gas - 4 * meter.gasConsumption, meter.gas, 3);
		SpriteRenderer bar = Find("GasBar").GetComponent<SpriteRenderer>();
		Assert.InRange(bar.transform.localScale.x, 1.7f, 1.95f);
		Assert.True(bar.material.color.r > 0.05f);

		// Refill takes a change, not a level, so adding 12 − gas leaves exactly 12 in the tank.
		meter.Refill(12 - meter.gas);
		Do("wait 0.5");
		PlayerController player = Player().GetComponent<PlayerController>();
		Assert.True(player.runningOutOfGas);
		meter.Refill(-100);
		Do("wait 0.5");
		Assert.False(player.GetComponent<AudioSource>().isPlaying);
		Assert.True(player.GetComponent<Rigidbody2D>().velocity.y < 0);
		// The falling plane hits a pole, and the score kept when it ran out is not saved again.
		float kept = PlayerPrefs.GetFloat("scores0");
		Place("Pole");
		Do("wait 0.1");
		Assert.Null(Player());
		Do("wait 2");
		Assert.Contains("Label Final Score\n  Label " + kept, Screen());
		Assert.Equal(kept, PlayerPrefs.GetFloat("scores0"));
	}

	[Fact]
	public void BarnsWindmillsAndPolesComeFromThePoolAndLeaveAtTheDestroyPlane()
	{
		Game("BarnSpawner");
		// Single throws unless exactly one pooled obstacle is active, and it first shows up right
		// of x = 8.
		GameObject first = Host.objects.Single(o => o.activeInHierarchy && o.GetComponent<ObjectPoolDestoryer>() != null);
		Assert.True(first.transform.position.x > 8);
		Find("BarnSpawner").SetActive(false);
		Do("wait 6");
		// The obstacle is switched off, not destroyed, which is how it goes back to the pool.
		Assert.False(first.activeSelf);

		GasMeter.current.Refill(-50);
		float score = Score();
		Place("BrownBarn");
		Do("wait 0.1");
		// 500 for the barn, plus up to three points from the running score in the 0.1 s.
		Assert.InRange(Score() - score, 500, 503);
		Assert.InRange(GasMeter.current.gas, 99, 100);
		Place("WindMill2");
		Do("wait 0.1");
		Assert.Null(Player());
	}

	[Fact]
	public void BirdsComeInWavesCostPointsAndGasWhenHitAndPayWhenShot()
	{
		Game("BirdSpawner");
		Do("wait 2.5");
		Assert.NotEmpty(Active("Bird(Clone)"));
		Find("BirdSpawner").SetActive(false);
		Do("wait 6");

		PlayerScore.current.addScore(1000);
		float score = Score(), gas = GasMeter.current.gas;
		GameObject bird = Place("Bird");
		Do("wait 0.1");
		Assert.False(bird.activeSelf);
		// Raising the score by 1000 first leaves room for the 500 a hit bird takes away.
		Assert.InRange(Score() - score, -500, -497);
		Assert.InRange(GasMeter.current.gas, gas - 2, gas - 1);
		Assert.Single(Active("BirdSplat(Clone)"));

		score = Score();
		bird = Place("Bird", 5);
		Gun.current.GunsOn();
		Do("wait 0.5");
		Assert.False(bird.activeSelf);
		Assert.InRange(Score() - score, 1000, 1010);
	}

	[Fact]
	public void BombsComeFromThreePointsKillOnTouchAndExplodeWhenShot()
	{
		Game("BombSpawner");
		System.Collections.Generic.HashSet<float> heights = new System.Collections.Generic.HashSet<float>();
		// At most 600 tenths of a second, that is 60 s of game time. Only bombs still right of x =
		// 10 are counted, so each one is read at the height it spawned at.
		for (int i = 0; i < 600 && heights.Count < 3; i++)
		{
			Do("wait 0.1");
			foreach (GameObject bomb in Active("Bomb(Clone)").Where(b => b.transform.position.x > 10))
			{
				float height = Mathf.Round(bomb.transform.position.y);
				heights.Add(height);
				// Only the bomb at height 0 wobbles sideways, at speed 30.
				Assert.Equal(height == 0 ? 30 : 0, bomb.GetComponent<Wobble>().speed.x);
			}
		}
		Assert.Equal(new float[] { -2, 0, 4 }, heights.OrderBy(h => h));
		Find("BombSpawner").SetActive(false);
		Do("wait 5");

		float score = Score();
		GameObject shot = Place("Bomb", 5);
		Gun.current.GunsOn();
		Do("wait 0.3");
		Assert.False(shot.activeSelf);
		Assert.InRange(Score() - score, 1000, 1010);
		GameObject explosion = Active("BombExplosion(Clone)").Single();
		// The explosion must be gone within 1.2 s.
		Do("wait 1.2");
		Assert.False(explosion.activeSelf);

		Place("Bomb");
		Do("wait 0.1");
		Assert.Null(Player());
	}

	[Fact]
	public void OnlyGasDropsWhenLowAndCatchingRefillsOrPaysAndBreaks()
	{
		Game("DropItemSpawner");
		GasMeter.current.Refill(-75);
		Do("wait 8");
		Assert.NotEmpty(Active("DropGas(Clone)"));
		Assert.Empty(Active("DropItem(Clone)"));

		float gas = GasMeter.current.gas;
		Place("DropGas");
		Do("wait 0.1");
		Assert.InRange(GasMeter.current.gas - gas, 18, 30);
		Assert.NotEmpty(Active("BreakingGas(Clone)"));
		Assert.False(Gun.current.IsFiring());
		float score = Score();
		Place("DropItem");
		Do("wait 0.1");
		// A crate pays 250 or 500, plus one or two points of running score from the 0.1 s wait.
		Assert.Contains(Score() - score, new float[] { 251, 252, 501, 502 });
		Assert.NotEmpty(Active("BreakingCreate(Clone)"));
		Assert.True(Gun.current.IsFiring());
	}

	[Fact]
	public void ACrateFiresTrailedBulletsThatVanishOnAHitUntilItsTimeIsUp()
	{
		Game();
		Place("DropItem");
		Do("wait 1");
		GameObject[] bullets = Active("bullet(Clone)");
		// After one second the crate has fired three to five bullets, each with a trail and moving
		// right.
		Assert.InRange(bullets.Length, 3, 5);
		Assert.All(bullets, b => Assert.NotNull(b.GetComponent<TrailRenderer>()));
		Assert.All(bullets, b => Assert.True(b.GetComponent<Rigidbody2D>().velocity.x > 0));
		Do("wait 1.5");
		Assert.True(Gun.current.IsFiring());
		// At 2.5 s no bullet is past x = 10.5, although the gun still fires. By 3.1 s the gun has
		// stopped and its sound is silent.
		Assert.DoesNotContain(Active("bullet(Clone)"), b => b.transform.position.x > 10.5f);
		Do("wait 0.6");
		Assert.False(Gun.current.IsFiring());
		Assert.False(Gun.current.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void CrashExplodesThenShowsTheAdAndFinalScoreAndKeepsIt()
	{
		Game();
		Place("Pole");
		Do("wait 0.1");
		Assert.Null(Player());
		Assert.NotNull(Find("Explosion(Clone)"));
		Do("wait 2");
		Assert.Contains("HandleInterstitialOpened event received", console.ToString());
		Assert.Contains("Label Final Score\n  Label " + GameController.endScore, Screen());
		Assert.Equal(GameController.endScore, PlayerPrefs.GetFloat("scores0"));

		// Click 0 reloads level 2, the game. After a second crash, click 1 leads to level 1.
		Do("click 0", "wait 1.5");
		Assert.Equal(2, Application.loadedLevel);
		Place("Pole");
		Do("wait 2.1", "click 1");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void PuffsShowGainsAtThePlaneAndLossesFallingThenGoBack()
	{
		Game();
		Place("RedBarn");
		Do("wait 0.1");
		GameObject puff = Active("PointPuff(Clone)").Single();
		Assert.Equal("500", puff.GetComponentInChildren<TextMesh>().text);
		Assert.InRange(puff.transform.position.x - Player().transform.position.x, -0.5f, 0.5f);
		Place("Bird");
		Do("wait 0.1");
		GameObject loss = Active("PointsTakeAway(Clone)").Single();
		Assert.Equal("-500", loss.GetComponent<TextMesh>().text);
		float y = loss.transform.position.y;
		Do("wait 0.5");
		Assert.True(loss.transform.position.y < y);
		// Half a second in, the falling loss label has faded to an alpha between 0.3 and 0.5. Both
		// labels are off by one second.
		Assert.InRange(loss.GetComponent<Renderer>().material.color.a, 0.3f, 0.5f);
		Do("wait 0.5");
		Assert.False(puff.activeSelf);
		Assert.False(loss.activeSelf);
	}

	[Fact]
	public void WorldSpeedsUpToItsCapWhileStripsCloudsAndPropellerLoop()
	{
		Game();
		Transform propeller = Find("Propeller").transform, cloud = Find("Cloud(Clone)").transform, hills = Find("Hills").transform;
		float spin = propeller.eulerAngles.z;
		Do("wait 0.1");
		Assert.NotEqual(spin, propeller.eulerAngles.z);
		bool cameBack = false;
		// Over 31 one-second steps, the cloud must at least once jump more than 20 to the right,
		// which means it wrapped round.
		for (int i = 0; i < 31; i++)
		{
			float x = cloud.position.x;
			Do("wait 1");
			cameBack |= cloud.position.x > x + 20;
		}
		Assert.True(cameBack);
		Assert.Same(GameController.current.transform, cloud.parent);
		Assert.Equal(3, Active("Cloud(Clone)").Length);
		Assert.True(Tools.current.SpeedModReached());
		Do("wait 1");
		Assert.Equal(1.6f, Tools.current.speedMod);
		// The hills parent is far to the left, yet every strip under it stays within ±25, so the
		// strips loop.
		Assert.True(hills.position.x < -50);
		Assert.All(hills.GetComponentsInChildren<SpriteRenderer>(), h => Assert.InRange(h.transform.position.x, -25, 25));

		// Turned off and on again while its loop waits, the cloud spawner keeps one loop.
		Spawner clouds = Find("CloudSpawner").GetComponent<Spawner>();
		clouds.spawnCount = new Vector2(1, 1);
		clouds.spawnWait = false;
		clouds.waveWaitRange = new Vector2(1, 1);
		clouds.SpawnOn();
		Do("wait 0.5");
		clouds.SpawnOff();
		clouds.SpawnOn();
		int spawned = Active("Cloud(Clone)").Length;
		Do("wait 9.9");
		// One cloud per one-second wave gives 10 in 9.9 s. A second loop left running would double
		// that.
		Assert.Equal(spawned + 10, Active("Cloud(Clone)").Length);
		// Waiting neither between spawns nor between waves, it still gives each frame back.
		clouds.spawnCount = new Vector2(0, 0);
		clouds.waveWait = false;
		// The frame runs on a background thread because a loop that never yields would hang it.
		// Join then fails after five seconds instead of hanging the test.
		Thread frames = new Thread(() => Do("wait 1")) { IsBackground = true };
		frames.Start();
		Assert.True(frames.Join(5000));
	}

	[Fact]
	public void SkyFadesThroughItsColoursInTurnWhileMusicPlaysOn()
	{
		Game();
		GameController game = GameController.current;
		AudioSource music = game.GetComponent<AudioSource>();
		Assert.Contains(music.clip, game.gameMusic);
		int reached = 0;
		// A colour counts as reached when r, g and b differ by under 0.01 in all. It must be
		// reached in order, first skyColors[1] then [2], within 50 s.
		for (int i = 0; i < 100 && reached < 2; i++)
		{
			Do("wait 0.5");
			Color sky = Camera.main.backgroundColor, next = game.skyColors[reached + 1];
			if (Mathf.Abs(sky.r - next.r) + Mathf.Abs(sky.g - next.g) + Mathf.Abs(sky.b - next.b) < 0.01f)
				reached++;
		}
		Assert.Equal(2, reached);
		Assert.True(music.isPlaying);
		// A setting of 70 on the 0–100 scale becomes a volume of 0.7.
		GameSettings.Settings().SetSoundMc(70);
		Do("wait 0.1");
		Assert.Equal(0.7f, music.volume, 3);
	}

	[Fact]
	public void AnAdIsLoadedAtTheStartShownOnDeathAndNotReadyOnASecondDeath()
	{
		Game();
		Assert.Contains("HandleInterstitialLoaded event received.", console.ToString());
		Place("Pole");
		Place("Bomb");
		Do("wait 2.1");
		// The first death opens the ad loaded at the start. The second finds no new one ready.
		Assert.EndsWith("HandleInterstitialOpened event received\nInterstitial is not ready yet.\n", console.ToString());
	}

	[Fact]
	public void FpsLabelShowsTheFramesOfTheLastSecond()
	{
		Game();
		// 29 to 31 frames counted in the last second.
		Assert.InRange(int.Parse(Regex.Match(Screen(), @"Label (\d+)").Groups[1].Value), 29, 31);
	}
}
