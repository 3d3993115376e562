using UnityEngine;

/// <summary>
/// Builds a level scene ("n_world modules", "1_bamboo tutorial", "Dojo Endless"): the level's cameras
/// (the main camera with the health display, the HUD camera with the score and pause button, the
/// on-screen control buttons and the pause screen), the scene, module and level controllers, and the
/// end flag, and the prefabs they are handed: modules of 50 units with their path, enemy path, object points, enemy
/// points and ground; obstacles with and without coins; moving and standing enemies of each kind and
/// strength. The player comes from the menu, which keeps it across the load.
/// </summary>
public static class LevelScene
{
	public static void Build(string scene)
	{
		bool tutorial = scene == "1_bamboo tutorial";
		Hud(tutorial);
		ScoreDisplay score = GameObject.Find("ScoreDisplay").GetComponent<ScoreDisplay>();

		GameObject moduleControl = global::Build.Obj("ModuleController");
		ModuleController modules = moduleControl.Add<ModuleController>();
		LevelController levels = global::Build.Obj("LevelController").Add<LevelController>();
		// Endless mode plays level 1 until the lives run out.
		if (scene == "Dojo Endless") levels.l1ModuleCount = int.MaxValue;
		SceneController sc = global::Build.Obj("SceneController").Add<SceneController>();
		sc.test = global::Build.Character;
		sc.moduleControl = moduleControl;
		sc.scoreDisplay = score;
		sc.gravity = -20f;
		sc.camera_field_view = 60f;

		// Moving enemies wait on a path beside the track until a module hands them its enemy path.
		GameObject waiting = global::Build.Obj("WaitingPath").At(0, 0, 30);
		Transform waitingPath = Path("Points", waiting, true);
		EnemyParts parts = new EnemyParts();
		sc.enemies = new EnemyClass[16];
		for (int i = 0; i < 16; i++)
		{
			sc.enemies[i] = Enemy(i % 4, i / 4 + 1, "Enemy", parts).GetComponent<EnemyClass>();
			sc.enemies[i].transform.position = new Vector3(25, 0.5f, 30);
			foreach (Transform point in waitingPath) sc.enemies[i].enemyPath.Add(point);
		}
		modules.standingEnemies = new GameObject[12];
		for (int i = 0; i < 12; i++) modules.standingEnemies[i] = Enemy(i % 4, i / 3 + 1, "Stand", parts);
		modules.customModules1 = modules.customModules2 = modules.customModules3 = modules.customModules4 = modules.customModules5 = new GameObject[0];
		modules.customModulePositions1 = modules.customModulePositions2 = modules.customModulePositions3 = modules.customModulePositions4 = modules.customModulePositions5 = new int[0];

		// The end flag, 40 units short of the end of a level of twelve modules: time enough for the five lives of the
		// life bonus, one a second, at the fast speed too.
		GameObject flag = global::Build.Obj("EndFlags", null, "EndFlag").At(560, 0, 3);
		flag.Add<Animation>();
		GameObject end = global::Build.Obj("EndTrigger").At(560, 0.5f, 0);
		BoxCollider endBox = end.Add<BoxCollider>();
		endBox.isTrigger = true;
		endBox.size = new Vector3(1, 3, 6);
		end.Add<AudioSource>().playOnAwake = false;
		end.Add<EndTrigger>();

		ObstacleClass[] plain = Obstacles(0), oneCoin = Obstacles(1), threeCoin = Obstacles(3);
		GameObject coin = CoinPrefab();
		modules.modules = new ModuleClass[3];
		for (int i = 0; i < modules.modules.Length; i++) modules.modules[i] = Module("Module" + (i + 1), plain, oneCoin, threeCoin, coin, tutorial);
		global::Build.Fill();
	}

	/// <summary>The cameras of a level or boss scene: the main camera with the health display, the HUD camera with
	/// the score and pause button, the on-screen control buttons and the pause screen. Returns the main camera.</summary>
	public static GameObject Hud(bool tutorial)
	{
		CameraControl cc = (CameraControl)Object.FindObjectOfType(typeof(CameraControl));

		GameObject gui = global::Build.Obj("GUICamera");
		gui.Add<Camera>();
		GameObject main = global::Build.Obj("Main Camera", null, "MainCamera").At(4.75f, 3.5f, -10f);
		main.Add<Camera>();
		main.Add<AudioListener>();
		HealthDisplay health = main.Add<HealthDisplay>();
		health.healthObject = Icon("HealthIcon");
		health.armorObject = Icon("ArmorIcon");
		health.countdown = global::Build.Quad("CountdownNumber", null).Prefab();
		health.countdown.Add<Countdown>();
		health.grayOverlay = global::Build.Quad("GrayOverlay", gui);
		health.guiCamera = gui.transform;

		ScoreDisplay score = global::Build.Obj("ScoreDisplay", gui).Add<ScoreDisplay>();
		score.floatingGameObject = global::Build.Prefab("FloatingScore");
		score.floatingGameObject.Add<FloatingScore>();
		score.endLifeParticle = Player.Effect("EndLifeParticle");
		score.transform.localPosition = new Vector3(-6, 3, 10);
		GameObject pauseButton = global::Build.Plane("PauseButton", gui);
		pauseButton.Add<PauseButton>().myCamera = gui.camera;
		pauseButton.transform.localPosition = new Vector3(6, 3, 10);
		if (tutorial) global::Build.Quad("TutorialText", gui).renderer.enabled = false;

		GameObject controls = global::Build.Obj("ControlCamera");
		controls.Add<Camera>();
		// The buttons stand in the corners of their cameras' view, where a swipe across the middle misses them.
		string[] directions = { "Left", "Right", "Up", "Down" };
		float[] across = { -6, 6, 4, -4 };
		for (int i = 0; i < directions.Length; i++)
		{
			OnScreenButton b = global::Build.Plane(directions[i], controls).Add<OnScreenButton>();
			b.buttonType = (OnScreenButton.ButtonType)i;
			b.myCamera = controls.camera;
			b.transform.localPosition = new Vector3(across[i], -3, 10);
		}

		GameObject pause = global::Build.Obj("PauseCamera");
		pause.Add<Camera>().enabled = false;
		string[] pauseButtons = { "Resume", "Replay", "MainMenu" };
		for (int i = 0; i < pauseButtons.Length; i++)
		{
			Buttons button = global::Build.Button(pauseButtons[i], pause);
			button.transform.localPosition = new Vector3(0, 2 - 2 * i, 10);
			button.camera = cc;
			if (cc != null) button.player = cc.player;
		}

		// The HUD's planes stand well above the track.
		gui.transform.position = new Vector3(0, 500, 0);
		controls.transform.position = new Vector3(0, 510, 0);
		pause.transform.position = new Vector3(0, 520, 0);
		return main;
	}

	static GameObject Icon(string name)
	{
		GameObject icon = global::Build.Quad(name, null).Prefab();
		icon.Add<HUDscript>();
		return icon;
	}

	public static GameObject CoinPrefab() { return Coin(null).Prefab(); }

	static GameObject Coin(GameObject parent)
	{
		GameObject coin = global::Build.Obj("Coin", parent);
		coin.Add<MeshRenderer>();
		BoxCollider box = coin.Add<BoxCollider>();
		box.isTrigger = true;
		box.size = new Vector3(0.5f, 0.5f, 0.5f);
		coin.Add<Coin>().particle = Player.Effect("CoinParticle");
		return coin;
	}

	// Four obstacles of each difficulty (0 easy, 1 medium, 2 hard), each with its coins over it.
	static ObstacleClass[] Obstacles(int coins)
	{
		ObstacleClass[] list = new ObstacleClass[12];
		for (int d = 0; d < 3; d++)
		{
			GameObject o = global::Build.Prefab("Obstacle" + coins + "Coin" + d);
			ObstacleClass oc = o.Add<ObstacleClass>();
			oc.difficulty = d;
			GameObject block = global::Build.Plane("Block", o, "EnemyObstacle");
			block.transform.localPosition = new Vector3(0, 0.3f + 0.2f * d, 0);
			block.GetComponent<BoxCollider>().size = new Vector3(0.8f, 0.6f + 0.4f * d, 1f);
			for (int c = 0; c < coins; c++)
			{
				Coin(o).transform.localPosition = new Vector3(c - (coins - 1) / 2f, 2.2f, 0);
			}
			for (int i = 0; i < 4; i++) list[d * 4 + i] = oc;
		}
		return list;
	}

	// A module along +x: six path points, the enemy path back, four object points, four enemy points and the ground.
	static ModuleClass Module(string name, ObstacleClass[] plain, ObstacleClass[] oneCoin, ObstacleClass[] threeCoin, GameObject coin, bool tutorial)
	{
		GameObject m = global::Build.Prefab(name, "Module");
		ModuleClass mc = m.Add<ModuleClass>();
		mc.moduleName = name;
		mc.controlPath = Path("ControlPath", m, false);
		mc.enemyPath = Path("EnemyPath", m, true);
		GameObject points = global::Build.Obj("ObjectPoints", m);
		mc.obstacleContainer = points.transform;
		for (int i = 1; i <= 4; i++) global::Build.Obj("ObjectPoint" + i, points).transform.localPosition = new Vector3(10 * i, 0, 0);
		mc.enemyPoints = new EnemyPoint[4];
		for (int i = 0; i < 4; i++)
		{
			GameObject p = global::Build.Obj("EnemyPoint" + (i + 1), m);
			p.transform.localPosition = new Vector3(15 + 10 * i, 0.5f, 0);
			mc.enemyPoints[i] = p.Add<EnemyPoint>();
		}
		mc.useableObstacles = plain;
		mc.oneCoinObst = oneCoin;
		mc.threeCoinObst = threeCoin;
		mc.testing = new Obstacle[0];
		mc.Number_of_Obstacles = 4;
		mc.Number_of_Enemies = tutorial ? 0 : 2;
		// Endless mode raises the moving enemies to three.
		mc.movingEnemyPositions = new[] { 0.3f, 0.6f, 0.9f };
		mc.coin = coin;
		GameObject ground = global::Build.Obj("Ground", m, "Ground");
		ground.transform.localPosition = new Vector3(25, -0.5f, 0);
		ground.Add<BoxCollider>().size = new Vector3(50, 1, 10);
		if (tutorial)
		{
			SwitchTrigger hint = global::Build.Obj("Hint", m).Add<SwitchTrigger>();
			hint.transform.localPosition = new Vector3(5, 0.5f, 0);
			BoxCollider box = hint.gameObject.Add<BoxCollider>();
			box.isTrigger = true;
			box.size = new Vector3(1, 2, 4);
		}
		return mc;
	}

	public static Transform Path(string name, GameObject module, bool backwards)
	{
		GameObject path = global::Build.Obj(name, module);
		for (int i = 1; i <= 6; i++)
			global::Build.Obj("Path" + i, path).transform.localPosition = new Vector3(backwards ? 60 - 10 * i : 10 * (i - 1), 0.5f, 0);
		return path.transform;
	}

	static readonly string[] kinds = { "Pig", "Rat", "Bird", "Chameleon" };

	// An enemy prefab of a kind (0 pig, 1 rat, 2 bird, 3 chameleon) and strength 1 to 4.
	/// <summary>The health bar, throw-back effect and particle prefabs that all the enemies of a scene share.</summary>
	public class EnemyParts
	{
		public readonly GameObject health = global::Build.Quad("EnemyHealth", null).Prefab();
		public readonly GameObject throwBack = Player.Effect("ThrowBack");
		public readonly ParticleSystem[] effects = new ParticleSystem[8];
		public EnemyParts()
		{
			health.Add<EnemyHealthBar>();
			for (int i = 0; i < effects.Length; i++) effects[i] = Player.Effect(((EnemyClass.particle)i).ToString()).GetComponent<ParticleSystem>();
		}
	}

	public static GameObject Enemy(int kind, int strength, string prefix, EnemyParts parts)
	{
		GameObject e = global::Build.Prefab(prefix + kinds[kind], "EnemyStand");
		e.Add<MeshRenderer>().material = new Material(kinds[kind]);
		e.Add<BoxCollider>().size = new Vector3(0.8f, 1f, 0.8f);
		Rigidbody body = e.Add<Rigidbody>();
		body.freezeRotation = true;
		body.useGravity = kind != 2;
		e.Add<Animation>();
		e.Add<AudioSource>();
		EnemyClass enemy;
		switch (kind)
		{
			case 0: enemy = e.Add<PigEnemy>(); break;
			case 1: enemy = e.Add<RatEnemy>(); break;
			case 2: enemy = e.Add<BirdEnemy>(); break;
			default: enemy = e.Add<ChameleonEnemy>(); break;
		}
		enemy.health = strength;
		enemy.enemyPath = new System.Collections.Generic.List<Transform>();
		enemy.enemySpeed = 0.05f;
		enemy.enemyMin = 0.03f;
		enemy.enemyMax = 0.06f;
		enemy.healthObject = parts.health;
		enemy.throwBackParticle = parts.throwBack;
		enemy.particles = parts.effects;
		return e;
	}
}
