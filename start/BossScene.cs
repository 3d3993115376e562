/*
 * Builds a boss level in a fixed order: the HUD from LevelScene, an arena through Arena and Ring,
 * then the boss, its props and its controller, then the aim camera through Aim and two shuriken
 * pick-ups, with Build.Fill last. Fill only fills objects made since the previous Fill and then
 * forgets them, so it has to come after everything else. A field set here is left alone. A field
 * left null or as an empty array gets a placeholder, or the scene's single script of that type.
 */
using UnityEngine;

/// <summary>
/// Builds the two boss scenes. Each has the level cameras and an arena: a ring of path points around
/// the boss, on one module tagged "Module", over a ground box. Boss1Scene: the Fox ("Boss") in its cart
/// with the on-foot fox hidden, its bombs and obstacles, the aim bar and shurikens of CustomCamera and
/// shuriken pick-ups. Boss2Scene: the Toad ("ToadAnimations3") with its tongue, waves, shells and the
/// standing enemies it calls, the water ("Plane_001") and CustomCamera2. Art is blank.
/// </summary>
public static class BossScene
{
	public static void Fox()
	{
		GameObject main = LevelScene.Hud(false);
		// A centre of zero puts the ring around the origin, so the boss at (0, 0.5, 0) stands in
		// its middle and the pick-ups at x = ±8 sit on ring points 3 and 7.
		GameObject moduleControl = Arena(Vector3.zero, "Module1", "ControlPath", true);
		moduleControl.GetComponent<ModuleController>().boss1 = true;

		GameObject boss = Build.Obj("Boss", null, "BossEnemy").At(0, 0.5f, 0);
		boss.Add<Rigidbody>().freezeRotation = true;
		boss.Add<BoxCollider>().size = new Vector3(1.5f, 1.5f, 1.5f);
		FoxBoss fox = boss.Add<FoxBoss>();
		// Equal bounds leave no spread, so a speed drawn between them with Random.Range, as
		// RatEnemy's Move does, is always 0.1.
		fox.enemyMin = fox.enemyMax = 0.1f;
		fox.enemyPosition = 0.06f;
		fox.animationControl = Build.Obj("FoxInCart", boss);
		fox.animationControl.Add<Animation>();
		fox.animationControl2 = Build.Obj("FoxOnFoot", boss);
		fox.animationControl2.Add<Animation>();
		fox.healthBar = Build.Quad("FoxHealth", boss);
		// One blank texture per health-bar state, so the boss can swap between them without real
		// art.
		fox.healthBarStates = Textures(13);
		fox.cartExplosion = Player.Effect("CartExplosion");
		fox.obstacle = new GameObject[2];
		for (int i = 0; i < fox.obstacle.Length; i++)
		{
			fox.obstacle[i] = Build.Plane("FoxObstacle" + (i + 1), null, "FoxObstacle").Prefab();
			fox.obstacle[i].Add<Rigidbody>().freezeRotation = true;
			// Plane already added a BoxCollider, so GetComponent resizes that one instead of
			// adding a second.
			fox.obstacle[i].GetComponent<BoxCollider>().size = new Vector3(1, 0.5f, 1);
			fox.obstacle[i].Add<FoxObstacle>();
		}
		// Bombs and obstacles are dropped a little above the track and fall onto it.
		fox.bomb = Build.Plane("Bomb", null).Prefab();
		fox.bomb.Add<Rigidbody>().freezeRotation = true;
		fox.bomb.GetComponent<BoxCollider>().size = new Vector3(0.6f, 0.6f, 0.6f);
		FoxBomb bomb = fox.bomb.Add<FoxBomb>();
		bomb.fireParticle = Player.Effect("Fire");
		bomb.smokeParticle = Player.Effect("Smoke");
		Build.Obj("PlacedBomb", boss);
		Build.Obj("PlacedBomb2", boss);

		Boss1Controller bc = Build.Obj("BossController").Add<Boss1Controller>();
		bc.test = Build.Character;
		bc.mainBoss = fox;
		bc.moduleControl = moduleControl;
		bc.gravity = -20f;
		bc.camera_field_view = 60f;
		bc.cartMesh = Build.Obj("Cart", boss);
		Build.Quad("CartBody", bc.cartMesh);
		// GetChild(0) is the CartBody quad made on the line before, because it is the cart's first
		// child; a child added to the cart ahead of it would get the renderer instead.
		bc.cartMesh.transform.GetChild(0).gameObject.Add<SkinnedMeshRenderer>();
		bc.onFootMesh = Build.Obj("OnFootMesh", boss);
		Build.Obj("FoxBody", bc.onFootMesh).Add<SkinnedMeshRenderer>();

		CustomCamera aim = main.Add<CustomCamera>();
		// Passing the runtime type lets one helper fill either CustomCamera or CustomCamera2 by
		// field name.
		Aim(aim.GetType(), aim);
		for (int i = 0; i < 2; i++) Pickup(new Vector3(i == 0 ? 8 : -8, 0.5f, 0));
		Build.Fill();
	}

	public static void Toad()
	{
		GameObject main = LevelScene.Hud(false);
		Vector3 centre = new Vector3(13.09535f, 0, -16.66348f);
		// This arena is off the origin, so every position below is built from centre rather than
		// from fixed numbers.
		GameObject moduleControl = Arena(centre, "Module1", "ControlPath1", false);
		moduleControl.GetComponent<ModuleController>().boss2 = true;

		GameObject toad = Build.Obj("ToadAnimations3", null, "BossEnemy").At(centre.x, 1, centre.z);
		toad.Add<Animation>();
		toad.Add<AudioSource>();
		Rigidbody heavy = toad.Add<Rigidbody>();
		heavy.freezeRotation = true;
		heavy.mass = 5;
		toad.Add<BoxCollider>().size = new Vector3(3, 2, 3);
		ToadScript ts = toad.Add<ToadScript>();
		ts.lives = 10;
		ts.rotationSpeed = 90;
		ts.speedUp = 180;
		GameObject tongue = Build.Obj("Tounge", toad);
		// The tongue sits 1.5 units in front of the toad's centre as a trigger, so it reports
		// overlaps without pushing anything.
		tongue.transform.localPosition = new Vector3(0, 0, 1.5f);
		BoxCollider lick = tongue.Add<BoxCollider>();
		lick.isTrigger = true;
		ts.tongue = tongue.transform;
		ts.mouth = Build.Obj("Mouth", toad).transform;
		ts.leaf = Build.Obj("Leaf", toad).transform;
		ts.healthBar = Build.Quad("ToadHealth", toad);
		ts.healthBarStates = Textures(13);
		ts.bar = Build.Quad("AimBar", toad);
		ts.target = Build.Quad("AimTarget", toad);
		ts.toad = Build.Quad("ToadBody", toad);
		// Each string is used twice, as the public ToadScript field read by reflection and as the
		// effect's name, so renaming only one side makes GetField return null and SetValue throw.
		foreach (string e in new[] { "tongueHitParticle", "shellHitParticle", "shutikenHitParticle", "bubbleParticle" })
			typeof(ToadScript).GetField(e).SetValue(ts, Player.Effect(e));
		// ToadScript hangs the switch effect on the toad and removes it itself.
		ts.switchParticle = Player.Effect("switchParticle", false);

		// The pond lies well under the arena's floor: deeper than the tongue, which trails the toad when it is
		// flung high, is left under the floor when the toad lands.
		GameObject water = Build.Obj("Plane_001").At(centre.x, -30.5f, centre.z);
		BoxCollider pond = water.Add<BoxCollider>();
		pond.isTrigger = true;
		pond.size = new Vector3(60, 1, 60);

		GameObject controller = Build.Obj("BossController");
		controller.Add<AudioSource>().playOnAwake = false;
		Boss2Controller bc = controller.Add<Boss2Controller>();
		bc.test = Build.Character;
		bc.toadBoss = ts;
		bc.moduleController = moduleControl.GetComponent<ModuleController>();
		bc.gravity = -20f;
		bc.camera_field_view = 60f;
		// Both waves take the toad as their source; the full wave is the same setup at twice the
		// scale.
		bc.wave = Wave("Wave", toad.transform, 1);
		bc.bigwave = Wave("FullWave", toad.transform, 2);
		Transform[] spots = new Transform[3];
		// Shell spots sit on a circle of radius 8 around the centre at 1.5 high, at angles of 2, 4
		// and 6 radians.
		for (int i = 0; i < 3; i++)
			spots[i] = Build.Obj("ShellSpot" + (i + 1)).At(centre.x + 8 * Mathf.Sin(2 + 2 * i), 1.5f, centre.z + 8 * (float)System.Math.Cos(2 + 2 * i)).transform;
		bc.shellSpot1 = spots[0]; bc.shellSpot2 = spots[1]; bc.shellSpot3 = spots[2];
		bc.shellParticleEffect = Player.Effect("ShellCue");
		GameObject shell = Build.Plane("Shell", null, "Shell").Prefab();
		shell.Add<Rigidbody>().useGravity = false;
		Shells shells = shell.Add<Shells>();
		shells.shellPlaces = spots;
		shells.toadBoss = toad.transform;
		shells.attackSpeed = 3;
		shells.upForce = 5;
		bc.shell = shell;
		bc.standingEnemy = new GameObject[4];
		LevelScene.EnemyParts parts = new LevelScene.EnemyParts();
		// All four calls share one EnemyParts instance.
		for (int i = 0; i < 4; i++) bc.standingEnemy[i] = LevelScene.Enemy(i, 1, "Stand", parts);
		bc.standingEnemyPoint = new GameObject[4];
		// Steps of 1.57, close to a quarter turn, put these points on the ring's own circle: i = 0
		// gives (centre.x, 0.5, centre.z + 8), the spot of ring point 5.
		for (int i = 0; i < 4; i++)
			bc.standingEnemyPoint[i] = Build.Obj("StandingPoint" + (i + 1)).At(centre.x + 8 * Mathf.Sin(i * 1.57f), 0.5f, centre.z + 8 * (float)System.Math.Cos(i * 1.57f));

		CustomCamera2 aim = main.Add<CustomCamera2>();
		aim.target = toad.transform;
		Aim(aim.GetType(), aim);
		for (int i = 0; i < 2; i++) Pickup(centre + new Vector3(i == 0 ? 8 : -8, 0.5f, 0));
		Build.Fill();
	}

	// The ring the kitten runs (and, for the Fox, the fox too): nine points, the last closing on the first.
	static GameObject Arena(Vector3 centre, string moduleName, string pathName, bool enemyPath)
	{
		GameObject moduleControl = Build.Obj("ModuleController");
		ModuleController mc = moduleControl.Add<ModuleController>();
		// The chained assignment gives all five fields one shared empty array. Fill treats an
		// empty array as unset but has no placeholder for GameObject arrays, so these stay empty.
		mc.customModules1 = mc.customModules2 = mc.customModules3 = mc.customModules4 = mc.customModules5 = new GameObject[0];
		Build.Obj("LevelController").Add<LevelController>();
		GameObject module = Build.Obj(moduleName, null, "Module");
		ModuleClass m = module.Add<ModuleClass>();
		m.controlPath = Ring(pathName, module, centre);
		// Only the Fox passes true, so only its module gets a second ring for the enemy to follow.
		if (enemyPath) m.enemyPath = Ring("EnemyPath", module, centre);
		m.useableObstacles = new ObstacleClass[0];
		// The ground box is 1 high with its centre at -0.5, so its top is at y = 0 and the path
		// points stand 0.5 above it.
		GameObject ground = Build.Obj("Ground", module, "Ground").At(centre.x, -0.5f, centre.z);
		ground.Add<BoxCollider>().size = new Vector3(40, 1, 40);
		return moduleControl;
	}

	static Transform Ring(string name, GameObject module, Vector3 centre)
	{
		GameObject path = Build.Obj(name, module);
		// Angles run from 0 to 2π in eighths, so point 9 lands on point 1. With a centre of zero,
		// point 1 is (0, 0.5, -8) and point 3 is (8, 0.5, 0).
		for (int i = 1; i <= 9; i++)
		{
			float a = (i - 1) * Mathf.PI / 4;
			Build.Obj("Path" + i, path).At(centre.x + 8 * Mathf.Sin(a), 0.5f, centre.z - 8 * (float)System.Math.Cos(a));
		}
		return path.transform;
	}

	// The shuriken, the five shuriken icons, the aim bar and the fire button, on CustomCamera or CustomCamera2.
	static void Aim(System.Type type, Component aim)
	{
		// An object named GUICamera must already exist; the icons, bars and fire button are
		// parented to it.
		GameObject gui = GameObject.Find("GUICamera");
		GameObject shuriken = Build.Plane("Shuriken", null, "PlayerProjectile").Prefab();
		shuriken.GetComponent<BoxCollider>().size = new Vector3(0.5f, 0.5f, 0.5f);
		shuriken.Add<AudioSource>();
		shuriken.Add<Shuriken>().hitParticle = Player.Effect("ShurikenHit");
		// Fields are looked up by name on the given type, so a name the class lacks makes GetField
		// return null and the call throw.
		type.GetField("shuriken").SetValue(aim, shuriken);
		for (int i = 1; i <= 5; i++) type.GetField("shuriken" + i).SetValue(aim, Build.Quad("ShurikenIcon" + i, gui));
		GameObject bar = Build.Quad("TargettingBar", gui);
		type.GetField("targettingBar").SetValue(aim, bar);
		type.GetField("targettingPoint").SetValue(aim, Build.Quad("TargettingPoint", bar));
		// This is the only field whose name differs between the two camera scripts.
		type.GetField(type == typeof(CustomCamera) ? "actualBar" : "overallBar").SetValue(aim, Build.Quad("ActualBar", gui));
		GameObject fire = Build.Plane("FireShuriken", gui);
		// Three units below and ten along the GUI camera's local z, the direction it looks.
		fire.transform.localPosition = new Vector3(0, -3, 10);
		type.GetField("fireShurikenObject").SetValue(aim, fire.transform);
		type.GetField("guiCamera").SetValue(aim, gui.camera);
	}

	static void Pickup(Vector3 at)
	{
		GameObject drop = Build.Quad("ShurikenDrop", null).At(at.x, at.y, at.z);
		BoxCollider box = drop.Add<BoxCollider>();
		// As a trigger, the drop does not block movement.
		box.isTrigger = true;
		drop.Add<ShurikenDrop>();
	}

	static WaveAttack Wave(string name, Transform toad, float size)
	{
		GameObject wave = Build.Quad(name, null, "Wave").Prefab();
		wave.transform.localScale = new Vector3(size, size, size);
		BoxCollider box = wave.Add<BoxCollider>();
		box.isTrigger = true;
		AudioSource sound = wave.Add<AudioSource>();
		sound.playOnAwake = false;
		// A blank clip named after the wave stands in for its sound and does not play on load.
		sound.clip = new AudioClip(name);
		WaveAttack w = wave.Add<WaveAttack>();
		w.source = toad;
		return w;
	}

	static Texture[] Textures(int count)
	{
		Texture[] t = new Texture[count];
		for (int i = 0; i < count; i++) t[i] = new Texture2D();
		return t;
	}
}
