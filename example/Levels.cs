/*
 * The three levels, built in code as the editor's scene files would have held them: 0 the splash,
 * 1 the main menu, 2 the game. Placeholder art is blank; sizes, speeds, waits and points are this
 * host's choice. The camera sees 5 units up and down and about 8.9 across from the middle.
 */
using System.Linq;
using UnityEngine;

public static class Levels
{
	private static bool mobile;

	public static void Register(bool touchControls)
	{
		mobile = touchControls;
		Host.levels[0] = Splash;
		Host.levels[1] = Menu;
		Host.levels[2] = Game;
	}

	private static GameObject Make(string name, float x, float y, float width = 1, float height = 1, GameObject parent = null)
	{
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, 0);
		o.transform.localScale = new Vector3(width, height, 1);
		if (parent != null)
			o.transform.parent = parent.transform;
		return o;
	}

	private static GameObject Sprite(GameObject o, string sprite, Color color)
	{
		SpriteRenderer r = o.AddComponent<SpriteRenderer>();
		r.sprite = sprite == null ? null : new Sprite { name = sprite };
		r.color = color;
		return o;
	}

	private static GameObject Tagged(GameObject o, string tag, bool trigger = true)
	{
		o.tag = tag;
		o.AddComponent<Collider2D>().isTrigger = trigger;
		return o;
	}

	private static GameObject Particles(GameObject o, float duration)
	{
		o.AddComponent<ParticleSystem>().duration = duration;
		o.AddComponent<Renderer>();
		o.AddComponent<ParticalLayer>().layer = "Effects";
		return o;
	}

	// A looping sound effect, played at the sound-fx volume.
	private static void Sound(GameObject o, string clip, bool playOnAwake)
	{
		AudioSource a = o.AddComponent<AudioSource>();
		a.clip = new AudioClip { name = clip, length = 1 };
		a.loop = true;
		a.playOnAwake = playOnAwake;
		o.AddComponent<SoundFxLevel>();
	}

	private static GameObject Fader(bool sceneStarting)
	{
		GameObject o = Make("Fader", 0, 0);
		o.AddComponent<GUITexture>().color = Color.black;
		o.AddComponent<SceneFadeInOut>().sceneStarting = sceneStarting;
		return o;
	}

	private static GameObject Camera()
	{
		GameObject o = Make("Main Camera", 0, 0);
		o.tag = Tags.MainCamera;
		o.AddComponent<Camera>().backgroundColor = new Color(0.2f, 0.5f, 0.9f);
		return o;
	}

	private static void Splash()
	{
		GameObject camera = Camera();
		splash s = camera.AddComponent<splash>();
		s.mur = Sprite(Make("Logo", 0, 0, 4, 2), "logo", Color.white);
		s.fader = Fader(false);
		s.murStart = new Color(1, 1, 1, 0);
		s.murEnd = Color.white;
		s.backStart = Color.black;
		s.backEnd = new Color(0.9f, 0.9f, 0.8f);
	}

	private static GameObject Menus(bool inGame)
	{
		GameObject o = Make(inGame ? "GameController" : "Menu", 0, 0);
		o.AddComponent<Tools>().nativeSize = new Vector2(960, 540);
		o.AddComponent<GameSettings>();
		MainMenu menu = o.AddComponent<MainMenu>();
		menu.inGame = inGame;
		menu.menuSize = new Vector2(400, 300);
		menu.customSkin = new GUISkin();
		menu.win = new GUIStyle { name = "window" };
		menu.BtnStyle = Enumerable.Range(0, 4).Select(i => new GUIStyle { name = "plane " + i }).ToArray();
		menu.LblStyle = Enumerable.Range(0, 4).Select(i => new GUIStyle { name = "label " + i }).ToArray();
		return o;
	}

	private static void Menu()
	{
		Camera();
		Menus(false);
		Fader(true);
	}

	private static void Game()
	{
		Camera();
		GameObject game = Menus(true);
		game.tag = Tags.gameController;
		Tools tools = game.GetComponent<Tools>();
		tools.speedMod = 1;
		tools.speedModRange = new Vector2(1, 1.6f);
		GameController controller = game.AddComponent<GameController>();
		controller.planeSprites = Enumerable.Range(0, 8).Select(i => new Sprite { name = "plane" + i }).ToArray();
		controller.gameMusic = new[] { new AudioClip { name = "tune A", length = 20 }, new AudioClip { name = "tune B", length = 30 } };
		controller.skyColors = new[] { new Color(0.2f, 0.5f, 0.9f), new Color(0.9f, 0.6f, 0.3f), new Color(0.1f, 0.1f, 0.3f) };
		game.AddComponent<AudioSource>();
		game.AddComponent<AdMob>();
		game.AddComponent<FPS>().textStyle = new GUIStyle();

		PoolerCollection pool = Make("PoolerCollection", 0, 0).AddComponent<PoolerCollection>();
		pool.objects = new[] { Bomb(), Effect<ExplosionDestoryer>("BombExplosion"), Obstacle("Pole", -3, 0.4f, 4), WindMill(), Barn("RedBarn"), Barn("BrownBarn"),
			PointPuff(), PointsTakeAway(), Drop("DropGas", ItemDestoryer.valueTypes.Gas, 20, 30), Drop("DropItem", ItemDestoryer.valueTypes.Points, 250, 500),
			Effect<ObjectPoolDestoryer>("BreakingGas"), Effect<ObjectPoolDestoryer>("BreakingCreate"), Bird(), BirdSplat(), Bullet() }.Select(p => Host.Prefab(p)).ToArray();

		GameObject gas = Make("GasMeter", -7, 4.5f);
		gas.AddComponent<GasMeter>().consumptionRate = 0.5f;
		Sprite(Make("GasBar", -7, 4.5f, 2, 0.2f, gas), "bar", Color.white);
		Make("Points", 6, 4.5f).AddComponent<TextMesh>().text = "0";

		Make("PlayerSpawner", -10, 2).AddComponent<PlayerSpawner>().plane = Host.Prefab(Plane());

		BarnSpawner barns = Make("BarnSpawner", 11, 0).AddComponent<BarnSpawner>();
		barns.spawnRate = new float[] { 2, 3, 4 };
		barns.barnProbability = new Vector2(40, 100);
		barns.millProbability = new Vector2(50, 100);

		BirdSpawner birds = Make("BirdSpawner", 11, 0).AddComponent<BirdSpawner>();
		birds.birdCount = new Vector2(1, 3);
		birds.startWait = 3;
		birds.spawnValues = new Vector3(0.5f, 3, 0);
		birds.spawnWait = birds.waveWait = true;
		birds.spawnWaitRange = new Vector2(0.3f, 0.8f);
		birds.waveWaitRange = new Vector2(3, 6);

		GameObject bombs = Make("BombSpawner", 11, 0);
		BombSpawner bomber = bombs.AddComponent<BombSpawner>();
		bomber.spawnPoints = new[] { Make("Top", 11, 3.8f, 1, 1, bombs).transform, Make("Middle", 11, 0, 1, 1, bombs).transform, Make("Bottom", 11, -2, 1, 1, bombs).transform };
		bomber.startWait = 5;
		bomber.spawnWait = true;
		bomber.WaitRange = new Vector2(4, 8);

		DropItemSpawner drops = Make("DropItemSpawner", 2, 6).AddComponent<DropItemSpawner>();
		drops.pickupDeliveryTime = 8;
		drops.dropRangeLeft = drops.dropRangeRight = 4;

		Sprite(Tagged(Make("Ground", 0, -4.8f, 30, 1), Tags.obstacle), "ground", new Color(0.3f, 0.6f, 0.2f));
		Tagged(Make("DestroyPlane", -12, 0, 1, 14), Tags.destroyPlane);
		Tagged(Make("Bounds", 10, 0, 0.5f, 14), Tags.bounds);

		Scrolling hills = Make("Hills", 0, 0).AddComponent<Scrolling>();
		hills.speed = new Vector2(2, 0);
		hills.isLooping = hills.useSpeedMod = true;
		for (int i = 0; i < 3; i++)
			Sprite(Make("Hill" + i, -10 + 10 * i, -3.5f, 10, 2, hills.gameObject), "hill", new Color(0.4f, 0.7f, 0.3f));

		// Three clouds come in one wave, hang under the game object and loop from then on.
		GameObject cloud = Sprite(Make("Cloud", 0, 0, 2, 1), "cloud", Color.white);
		cloud.AddComponent<Cloud>();
		SimpleMove drift = cloud.AddComponent<SimpleMove>();
		drift.randomSpeed = true;
		drift.speedRange = new Vector2(-2, -1.5f);
		cloud.AddComponent<SetParent>().parentObj = Tags.gameController;
		Spawner clouds = Make("CloudSpawner", 12, 3).AddComponent<Spawner>();
		clouds.objects = new[] { Host.Prefab(cloud) };
		clouds.spawnCount = new Vector2(3, 3);
		clouds.spawnWait = clouds.waveWait = true;
		clouds.spawnWaitRange = new Vector2(2, 5);
		clouds.waveWaitRange = new Vector2(600, 600);
	}

	// Something that the world carries left into the DestroyPlane, where it goes back to its pool.
	private static GameObject Mover<T>(string name, float y, float width, float height, float speed) where T : ObjectPoolDestoryer, new()
	{
		GameObject o = Sprite(Make(name, 0, y, width, height), name, Color.white);
		o.AddComponent<Collider2D>().isTrigger = true;
		o.AddComponent<T>();
		o.AddComponent<SimpleMove>().speed = speed;
		return o;
	}

	private static GameObject Obstacle(string name, float y, float width, float height)
	{
		GameObject o = Mover<ObjectPoolDestoryer>(name, y, width, height, -4);
		o.tag = Tags.obstacle;
		return o;
	}

	private static GameObject WindMill()
	{
		GameObject mill = Obstacle("WindMill2", -2.5f, 1, 4);
		Sprite(Make("Blades", 0, -0.5f, 3, 3, mill), "blades", Color.white).AddComponent<Rotate>().speedZ = -90;
		return mill;
	}

	private static GameObject Barn(string name)
	{
		GameObject barn = Mover<ObjectPoolDestoryer>(name, -3, 3, 2, -4);
		barn.AddComponent<Barn>().point = 500;
		return barn;
	}

	private static GameObject Bomb()
	{
		GameObject bomb = Mover<BombDestory>("Bomb", 0, 0.6f, 0.6f, -5);
		bomb.tag = Tags.obstacle;
		bomb.AddComponent<Wobble>();
		return bomb;
	}

	private static GameObject Bird()
	{
		GameObject bird = Mover<BirdDestory>("Bird", 0, 0.5f, 0.4f, -4);
		SimpleMove move = bird.GetComponent<SimpleMove>();
		move.randomSpeed = true;
		move.speedRange = new Vector2(-6, -3);
		return bird;
	}

	private static GameObject BirdSplat()
	{
		GameObject o = Make("BirdSplat", 0, 0);
		BirdSplatDestory splat = o.AddComponent<BirdSplatDestory>();
		splat.splat = Particles(Make("Splat", 0, 0, 1, 1, o), 0.5f);
		splat.feathers = Particles(Make("Feathers", 0, 0, 1, 1, o), 1.5f);
		return o;
	}

	private static GameObject PointPuff()
	{
		GameObject o = Make("PointPuff", 0, 0);
		o.AddComponent<ObjectPoolDestoryer>().lifeSpan = 1;
		Make("Text", 0, 0.5f, 1, 1, o).AddComponent<TextMesh>();
		return o;
	}

	private static GameObject PointsTakeAway()
	{
		GameObject o = Make("PointsTakeAway", 6, 4);
		o.AddComponent<TextMesh>();
		o.AddComponent<Renderer>();
		o.AddComponent<ObjectPoolDestoryer>().lifeSpan = 1;
		PointsTakeAway fall = o.AddComponent<PointsTakeAway>();
		fall.fallSpeed = 1;
		fall.fadeSpeed = 1;
		fall.colorStart = Color.red;
		fall.colorEnd = Color.clear;
		return o;
	}

	// A can or crate that falls from the sky; its child is what is caught or shot.
	private static GameObject Drop(string name, ItemDestoryer.valueTypes type, params float[] values)
	{
		GameObject o = Make(name, 0, 0);
		o.AddComponent<ObjectPoolDestoryer>();
		o.AddComponent<Rigidbody2D>().gravityScale = 0.1f;
		o.AddComponent<SimpleMove>().speed = -2;
		GameObject item = Sprite(Make(type == ItemDestoryer.valueTypes.Gas ? "Can" : "Crate", 0, 0, 0.6f, 0.6f, o), name, Color.white);
		item.AddComponent<Collider2D>().isTrigger = true;
		ItemDestoryer destoryer = item.AddComponent<ItemDestoryer>();
		destoryer.valueType = type;
		destoryer.pointValues = values;
		return o;
	}

	// A burst of particles that goes back to its pool.
	private static GameObject Effect<T>(string name) where T : ObjectPoolDestoryer, new()
	{
		GameObject o = Particles(Make(name, 0, 0), 1);
		o.AddComponent<T>().lifeSpan = 2;
		return o;
	}

	private static GameObject Bullet()
	{
		GameObject o = Tagged(Make("bullet", 0, 0, 0.2f, 0.1f), Tags.bullet);
		o.AddComponent<Rigidbody2D>().gravityScale = 0;
		Bullet bullet = o.AddComponent<Bullet>();
		bullet.velocity = 600;
		bullet.newMaterialRef = new Material();
		return o;
	}

	private static GameObject Plane()
	{
		GameObject plane = Tagged(Make("Plane", 0, 0, 1.5f, 0.5f), Tags.player, false);
		plane.AddComponent<Rigidbody2D>().gravityScale = 0;
		Sound(plane, "engine", true);
		PlayerController player = plane.AddComponent<PlayerController>();
		player.controls = mobile ? PlayerController.Controls.Moblie : PlayerController.Controls.Desktop;
		player.topBound = 4;
		player.bottomBound = -3;
		player.body = Sprite(Make("Body", 0, 0, 1.5f, 0.5f, plane), null, Color.white);
		player.propeller = Sprite(Make("Propeller", 0.8f, 0, 0.1f, 0.6f, plane), null, Color.white);
		player.propeller.AddComponent<Rotate>().speedZ = 500;
		player.smokeStack = Particles(Make("SmokeStack", -0.8f, 0.2f, 1, 1, plane), 1000).transform;
		player.explosion = Host.Prefab(Particles(Make("Explosion", 0, 0, 2, 2), 1));
		player.explosion.AddComponent<ScorePuff>();
		plane.AddComponent<PlayerScore>();
		Gun gun = Make("Gun", 1.3f, 0, 1, 1, plane).AddComponent<Gun>();
		gun.fireRate = 0.2f;
		gun.ttl = 3;
		Sound(gun.gameObject, "gun", false);
		return plane;
	}
}
