/*
 * Runs one level of a path-following runner. Start finds the settings, camera, player and module
 * controller, spawns the first two modules and gives the player the path of the one at the origin.
 * Each frame, Update tracks the player's pathPosition along that path. When it passes 1, Update
 * advances a three-slot module window, respawns moving enemies through GetEnemy and hands the
 * player the new path. Update also records per-level results once moduleCounter reaches zero,
 * freezes time for the post-game screen, drives enemies, and calls MoveCamera and DetectKeys.
 * Start must run before Update, since every frame reads modules, movingEnemies and levelSettings
 * set there.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class SceneController: MonoBehaviour
{
	/// <summary>
	/// Start replaces these three lists with new empty ones, and controlsPath then becomes the
	/// current module's pathList.
	/// </summary>
	public List<Transform> enemyPath;
	public List<Transform> enemyPath2;	
	public List<Transform> controlsPath;
	public ObstacleClass[] obstacles;
	/// <summary>
	/// Three-slot window: 0 is the module behind the player, 1 the one being run, 2 the one ahead.
	/// Update shifts it down a slot each time a module is finished.
	/// </summary>
	public ModuleClass[] modules;
	/// <summary>
	/// Start sets this to 1 and Update wraps it to 0 past the last slot. It picks which window slot
	/// supplies the player's path and the enemy paths.
	/// </summary>
	public int modulesUsed;
	public int modulesUsed2;
	public GameObject[] ground;
	public CameraControl camera;
	public Settings levelSettings;
	public CharacterClass playerOne;
	public TextAsset test;
	public EnemyClass[] enemies;
	
	private EnemyClass enemyOne;
	
	private EnemyClass enemyTwo;
	
	private EnemyClass enemyThree;
	
	/// <summary>
	/// Ten slots. GetEnemy fills the empty ones and Update destroys them all when a module is
	/// finished.
	/// </summary>
	private EnemyClass[] movingEnemies;
	
	public GameObject moduleControl;
	private ModuleController moduleController;
	
	private int reset = 2;
	private int spawnedModules = 2;
	
	private int moduleCount;
	private int counter;
	
	private int enemiesKilled;
		
	private String CAMERA_CONTROLS;
	
	/* Animation Position Slowdown Time -> Higher Value = slower transition/ Lower Value = faster transition for
	 * camera animation
	 */
	public float camera_pos_animation_time;
	
	// Added to the player's (X) position
	public float camera_xAdjust;
	
	// Camera (Y) position
	public float camera_yAdjust;
	
	// Subtracted from the player's (Z) position
	public float camera_zAdjust;
	
	/*
	 * Animation Axis Slowdown Time -> Higher Value = slower transition/ Lower Value = faster transition for camera
	 * animation
	 */
	public float camera_axis_animation_time;
	
	// Increase this value to move the (X) axis 
	public float camera_xAxis_Rotation;
	
	// Increase this value to move the (Y) axis 
	public float camera_yAxis_Rotation;
	
	// Increase this value to move the (Z) axis 
	public float camera_zAxis_Rotation;
	
	// Change this value to adjust camera field view
	public float camera_field_view;
	
	public float camera_zoomSpeed;
	public float camera_minZoom;
	public float camera_maxZoom;

	private float sceneTimer;
	
	public float gravity;
	
	/// <summary>
	/// Set once per module when the player passes the halfway point, and cleared when the next
	/// module starts.
	/// </summary>
	private bool locked;
	
	/// <summary>
	/// Modules still to finish. It is copied from the module controller in Start and counted down
	/// per finished module; zero ends the level.
	/// </summary>
	private int moduleCounter;
	
	/// <summary>
	/// Keeps the results write to a single run, although moduleCounter stays at zero over many
	/// frames.
	/// </summary>
	private bool scored;
		
	/// <summary>
	/// Also blocks the pause key and stops camera following once set.
	/// </summary>
	private bool postGameCalled;
	
	/// <summary>
	/// Endless mode only: finished modules, the whole-module part of the distance score.
	/// </summary>
	private int modulesPassed;
	
	public Texture[] numbers;
	
	private LevelController levelController;
	
	/// <summary>
	/// Highest distance score reached; the score display is only told when this rises.
	/// </summary>
	private int maxDistance;
	
	/// <summary>
	/// Camera pose captured at the end of Start and put back by RestoreCamera.
	/// </summary>
	private Vector3 startingCameraPostion;
	
	private Vector3 startingCameraRotation;
	
	public ScoreDisplay scoreDisplay;
	
	/// <summary>
	/// Cached in Awake for the follow code in MoveCamera.
	/// </summary>
	private Transform mainCamera;

	/// <summary>
	/// Offset from the player, used when useItweenForCamera is false.
	/// </summary>
	public float x = 4.75f;
	public float y = 3.5f;
	public float z = -10f;
	public bool useSlowUpDown = true;

	/// <summary>
	/// Real-time mark set by OnLevelWasLoaded; MoveCamera holds the camera still for 3.6 s after
	/// it.
	/// </summary>
	private float startUpTime = 0f;

	public bool useItweenForCamera = false;
	
	void OnDrawGizmos()
	{
		// Draws the current control path in the editor scene view.
		iTween.DrawPath(controlsPath, Color.blue);		
	}
	
	void Awake()
	{
		mainCamera = Camera.main.transform;
	}
	// Use this for initialization
	void Start ()
	{
		// setting up basic game volume and sounds. 
		levelSettings = FindObjectOfType(typeof(Settings)) as Settings;
		enemiesKilled = 0; 
		levelSettings.enemiesKilled = enemiesKilled;
		
		// camera setting - all sceens. Default current camera may change in game.
		camera = FindObjectOfType(typeof(CameraControl)) as CameraControl;
		Camera.main.fov = camera_field_view;
		
		 // create instance of our character/
		playerOne = FindObjectOfType(typeof(CharacterClass)) as CharacterClass;
		playerOne.gameObject.transform.localScale = new Vector3 (1f,1f,1f);
		playerOne.GameAsset = test;
		playerOne.LoadXML();
		// LoadXML puts back the XML speed; the speed chosen on the pre-game screen applies again.
		playerOne.speed = levelSettings.GetSpeed();
		playerOne.lookAheadAmount = 0.05f;
		
		// The module controller supplies each module prefab to instantiate and the position where
		// the next one goes.
		moduleController = moduleControl.GetComponent("ModuleController") as ModuleController;
		
		 //Instantiate Lists
		enemyPath = new List<Transform>();
		enemyPath2 = new List<Transform>();
		controlsPath = new List<Transform>();
		moduleController.getPath();
		

		//Instantiate Modules
		modules = new ModuleClass[3];

		// Slot 1 is placed at the origin and slot 2 at x 50; slot 0 stays null until the first
		// module is finished.
		GameObject moduleInstance = Instantiate(moduleController.GetNextModule(), Vector3.zero, Quaternion.identity) as GameObject;
		modules[1] = moduleInstance.GetComponent<ModuleClass>();

		moduleInstance = Instantiate(moduleController.GetNextModule(), new Vector3(50,0,0), Quaternion.identity) as GameObject;
		modules[2] = moduleInstance.GetComponent<ModuleClass>();
		
		//Control Path
		controlsPath = modules[1].pathList;

		// For Arrays
		modulesUsed = 1;
		modulesUsed2 = 2;
		
		//Give PlayerOne the controlsPath
		playerOne.controlsPath = controlsPath;
		
				
		// Enemy slots must exist before GetEnemy fills them for the first module.
		movingEnemies = new EnemyClass[10];
		// GetEnemy runs before levelController is assigned below, so it looks the controller up
		// itself.
		GetEnemy();
		
		//Instantiate Physics gravity
		Physics.gravity = new Vector3(0, gravity, 0);
		
		//Modules remaining in the level
		moduleCounter = moduleController.modulesLeft;
		levelSettings.SetSoundVolume();
		
		levelController = GameObject.Find("LevelController").GetComponent<LevelController>();

		startingCameraPostion = Camera.main.transform.position;
		startingCameraRotation = Camera.main.transform.rotation.eulerAngles;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Application.loadedLevelName == "Dojo Endless")
		{
			// distance score counts modules passed, progress on the current module and kills
			int distance = (int) ((modulesPassed + playerOne.pathPosition)*10 + levelSettings.enemiesKilled * 2);
			// Example: after 3 modules, halfway through the fourth (pathPosition 0.5) with 4
			// kills, (3 + 0.5) * 10 + 4 * 2 = 43.
			if(distance > maxDistance)
			{
				maxDistance = distance;
				scoreDisplay.NewDistanceScore(maxDistance);
			}
		}

		// Level over: all modules finished.
		if(moduleCounter == 0) 
		{	
			if(!scored)
			{
				levelSettings.totalKilled = levelSettings.totalKilled + levelSettings.enemiesKilled;
				// Results go in one flat table per level, offset by environment: +0, +6, +11, +16
				// or +22. Example: environment 3, level 2 writes slot 13. Experience is lives plus
				// kills.
				if(levelSettings.currentEnv == 1)
				{
					levelSettings.scores[levelSettings.currentLevel] = levelSettings.enemiesKilled;
					levelSettings.lives[levelSettings.currentLevel] = playerOne.Lives;
					levelSettings.experience[levelSettings.currentLevel] = playerOne.Lives + levelSettings.enemiesKilled;
				}
				if(levelSettings.currentEnv == 2)
				{
					levelSettings.scores[levelSettings.currentLevel + 6] = levelSettings.enemiesKilled;
					levelSettings.lives[levelSettings.currentLevel + 6] = playerOne.Lives;
					levelSettings.experience[levelSettings.currentLevel + 6] = playerOne.Lives + levelSettings.enemiesKilled;
				}
				if(levelSettings.currentEnv == 3)
				{
					levelSettings.scores[levelSettings.currentLevel + 11] = levelSettings.enemiesKilled;
					levelSettings.lives[levelSettings.currentLevel + 11] = playerOne.Lives;
					levelSettings.experience[levelSettings.currentLevel + 11] = playerOne.Lives + levelSettings.enemiesKilled;
				}
				if(levelSettings.currentEnv == 4)
				{
					levelSettings.scores[levelSettings.currentLevel + 16] = levelSettings.enemiesKilled;
					levelSettings.lives[levelSettings.currentLevel + 16] = playerOne.Lives;
					levelSettings.experience[levelSettings.currentLevel + 16] = playerOne.Lives + levelSettings.enemiesKilled;
				}
				if(levelSettings.currentEnv == 5)
				{
					levelSettings.scores[levelSettings.currentLevel + 22] = levelSettings.enemiesKilled;
					levelSettings.lives[levelSettings.currentLevel + 22] = playerOne.Lives;
					levelSettings.experience[levelSettings.currentLevel + 22] = playerOne.Lives + levelSettings.enemiesKilled;
				}
					
						
				scored = true;
			}	
			
			// timeScale 0 stops time-scaled motion and makes MoveCamera return early. The camera
			// control then selects one of three post-game views by name: tutorial scene, level 5
			// outside the two named module scenes, or the default.
			if(!postGameCalled)
			{
				Time.timeScale = 0f;
				postGameCalled = true;
				if(Application.loadedLevelName == "1_bamboo tutorial")
				{
					camera.Select("PostGameTutorial");
				}
				else if(levelSettings.currentLevel == 5 && (Application.loadedLevelName != "1_bamboo modules" && Application.loadedLevelName != "3_midnight modules"))
				{
					camera.Select("PostGameLast");
				}
				else
				{
					camera.Select("PostGame");
				}
			}
		}
		
		// Looks the player up again by tag if its object is gone.
		if(playerOne == null)
		{
			playerOne = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>();		
		}
		
		
		// Runs once per module, at the halfway point, and wraps modulesUsed2 back to 0 once it has
		// gone past the last window slot.
		if (playerOne.pathPosition > 0.5 && locked == false)
		{
			if(modulesUsed2 > modules.Length-1)
			{
				modulesUsed2 = 0;	
			}
			locked = true;
		}
				
		// Endless mode: over the last tenth of a module, the background fades from the current
		// module's environment colour to the next one's. Example: pathPosition 0.95 gives a blend
		// of (0.95 - 0.9) * 10 = 0.5, and Color.Lerp clamps the blend to 0..1. Unlisted
		// environments keep the default colour.
		if(playerOne.pathPosition > 0.9f && Application.loadedLevelName == "Dojo Endless")
		{
			Color32 startColor = new Color32(0x40, 0xBE, 0xE8, 0xFF);
			Color32 endColor = new Color32(0x40, 0xBE, 0xE8, 0xFF);
			
			switch(modules[1].environment)
			{
			// BAMBOO
			case 0: startColor = new Color32(0x40, 0xBE, 0xE8, 0xFF); break;
			// MIDNIGHT
			case 1: startColor = new Color32(0x00, 0x84, 0xB1, 0xFF); break;
			// INFIRN
			case 2: startColor = new Color32(0x17, 0x00, 0x24, 0xFF); break;
			// NIGHTMARE
			case 3: startColor = new Color32(0x17, 0x00, 0x24, 0xFF); break;
			// LAVA
			case 4: startColor = new Color32(0xB3, 0x29, 0x00, 0xFF); break;
			}
			
			switch(modules[2].environment)
			{
			// BAMBOO
			case 0: endColor = new Color32(0x40, 0xBE, 0xE8, 0xFF); break;
			// MIDNIGHT
			case 1: endColor = new Color32(0x00, 0x84, 0xB1, 0xFF); break;
			// INFIRN
			case 2: endColor = new Color32(0x17, 0x00, 0x24, 0xFF); break;
			// NIGHTMARE
			case 3: endColor = new Color32(0x17, 0x00, 0x24, 0xFF); break;
			// LAVA
			case 4: endColor = new Color32(0xB3, 0x29, 0x00, 0xFF); break;
			}
			
			Camera.mainCamera.backgroundColor = Color.Lerp(startColor, endColor, (playerOne.pathPosition - 0.9f)*10);
		}
		
		//module finished
		if(playerOne.pathPosition > 1)
		{
			// Counting down here is what triggers the end-of-level block above once it reaches
			// zero.
			moduleCounter--;
			
			//Destroy asset in module instantiated with the just passed module
			for(int i = 0; i < movingEnemies.Length; i++)
			{
				if(movingEnemies[i] != null)
				{
					Destroy(movingEnemies[i].gameObject);
					movingEnemies[i] = null;
				}
			}
				
			locked = false;
			
			
			// The new module goes where the controller reports the last one ends and enters slot
			// 2; the module two behind is killed and dropped.
			GameObject moduleInstance = Instantiate(moduleController.GetNextModule(),  moduleController.GetLastPos(), 
			                                        Quaternion.identity) as GameObject;
			
			if(modules[0]  != null)
			{
				modules[0].Kill();
			}
			
			modules[0] = modules[1];
			modules[1] = modules[2];
			modules[2] = moduleInstance.GetComponent<ModuleClass>();
			
			spawnedModules++;
			
			if(spawnedModules > 4)
			{
				spawnedModules = 0;
			}
			
			
			counter++;
			
			if(modulesUsed > (modules.Length-1))
			{
				modulesUsed = 0;	
			}
			
			if(counter > reset)
			{	
				reset = 0;
				moduleCount++;
				if(moduleCount > (modules.Length-1))
				{
					moduleCount = 0;	
				}
				
				counter = 0;
			}				
						
			//assign playercontroler to the new path
			controlsPath = modules[modulesUsed].pathList;
			playerOne.controlsPath = controlsPath;
	
			//reset position to the start
			playerOne.pathPosition = 0;
			
			if(Application.loadedLevelName == "Dojo Endless")
			{
				modulesPassed++;
			}
							
			// New enemies are created first, so the loop below can place every filled slot at the
			// start of the new module's enemy path.
			GetEnemy();
			
			//Reset all moving enemies
			for(int n = 0; n < movingEnemies.Length; n++)
			{
				if(movingEnemies[n] != null)
				{
					movingEnemies[n].enemyPath = modules[modulesUsed].enemyList;
					// Each enemy starts at the first path node and takes its starting position
					// from the module's per-slot list, so that list needs an entry for each filled
					// slot.
					movingEnemies[n].transform.position = movingEnemies[n].enemyPath[0].transform.position;
					movingEnemies[n].enemyPosition = modules[modulesUsed].movingEnemyPositions[n];
				}
			}

			Color32 startColor = new Color32(0x40, 0xBE, 0xE8, 0xFF);
			switch(modules[1].environment)
			{
			// BAMBOO
			case 0: startColor = new Color32(0x40, 0xBE, 0xE8, 0xFF); break;
			// MIDNIGHT
			case 1: startColor = new Color32(0x00, 0x84, 0xB1, 0xFF); break;
			// INFIRN
			case 2: startColor = new Color32(0x17, 0x00, 0x24, 0xFF); break;
			// NIGHTMARE
			case 3: startColor = new Color32(0x17, 0x00, 0x24, 0xFF); break;
			// LAVA
			case 4: startColor = new Color32(0xB3, 0x29, 0x00, 0xFF); break;
			}
			
			// The background snaps to the colour of the module now being run.
			Camera.mainCamera.backgroundColor = startColor;
		}
		
		
		sceneTimer += Time.deltaTime;
	
		//Keeps reinstantiating gravity...needed for forces added to for walking up steep slopes
		if(Physics.gravity.y != gravity)
		{
			Physics.gravity = new Vector3(0, gravity, 0);
		}
				
		//Update moving enemies
			for(int n = 0; n < movingEnemies.Length; n++)
		{
			if(movingEnemies[n] != null)
			{
				movingEnemies[n].EnemyFloorAndRotation();
				movingEnemies[n].Move();
				
				// Any moving enemy within 6.5 units of the player attacks, every frame it stays in
				// range.
				float dis = Vector3.Distance(movingEnemies[n].transform.position, playerOne.transform.position);
				if(dis <= 6.5f)
				{
					movingEnemies[n].Attack();	
				}
			}
		}		
		
		// The player can hold the camera still through cameraPause.
		if(!playerOne.cameraPause)
		{
			MoveCamera();
		}
		
		// unpause and other keys
		DetectKeys();
	}
	
	/// <summary>
	/// Fills empty enemy slots. Slot i is filled only while i is below the enemy count, which comes
	/// from the level controller in endless mode and from the current module otherwise. New enemies
	/// are tagged for the pause code and parented to the module ahead.
	/// </summary>
	void GetEnemy()
	{
		if(levelController == null)
		{
			levelController = GameObject.Find("LevelController").GetComponent<LevelController>();
		}
		
		int numEnemies = 0;
		if(Application.loadedLevelName == "Dojo Endless")
		{
			numEnemies = levelController.GetNumberOfMoving();
		}
		else
		{
			numEnemies = modules[modulesUsed].Number_of_Enemies;
		}
		
		//Start of Dynamic Moving Enemy Asset Instantiation
		int enemyNum = 0;
		for(int i = 0; i < movingEnemies.Length; i++)
		{
			if(movingEnemies[i] == null && numEnemies > i)
			{
				int dif = 1;
				if(Application.loadedLevelName == "Dojo Endless")
				{
					dif = levelController.GetNextEnemyDifficulty();
				}
				else
				{
					dif = levelController.GetActualNextEnemyDificulty();
				}
				
				// Each difficulty picks a band of four prefabs: 1 gives 0 to 3, 2 gives 4 to 7, 3
				// gives 8 to 11, 4 gives 12 to 15, since integer Random.Range excludes the top.
				// Any other value reuses the last index chosen, 0 at first.
				if(dif == 1)
				{
					enemyNum = UnityEngine.Random.Range(0,4);
				}
				else if(dif == 2)
				{
					enemyNum = UnityEngine.Random.Range(4,8);
				}
				else if(dif == 3)
				{
					enemyNum = UnityEngine.Random.Range(8,12);
				}
				else if(dif == 4)
				{
					enemyNum = UnityEngine.Random.Range(12,16);
				}
				
				movingEnemies[i] = Instantiate(enemies[enemyNum], enemies[enemyNum].transform.position,
					                               enemies[enemyNum].transform.rotation) as EnemyClass;
				
				movingEnemies[i].tag = "EnemyMove";
				movingEnemies[i].transform.parent = modules[2].transform;
			}
		}
		//End of Dynamic Moving Enemy Asset Instantiation
	}
	
	/// <summary>
	/// Toggles pause on P, Escape or Menu, but not once the post-game screen is up. Pausing sets
	/// timeScale 0, shows the pause camera and pauses player and enemy sounds; unpausing undoes
	/// each step.
	/// </summary>
	void DetectKeys()
	{
		//pause game
		if(!postGameCalled && (Input.GetKeyDown(KeyCode.P) || Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Menu)))				
		{	
			//Un Pause
			if(Time.timeScale == 0)
			{
				Time.timeScale = 1;
				if(GameObject.Find("PauseCamera") != null)
				{	
					GameObject.Find("PauseCamera").GetComponent<Camera>().enabled = false;					
				}
				
				if(GameObject.FindGameObjectWithTag("Player") != null)
				{	
					GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>().ResumeSound();
				}
				
				foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("EnemyMove"))
				{
					// Sound is resumed for objects whose names start with an enemy's name, so copies
					// ("(Clone)") count too; others with the tag are skipped.
					if(enemy.name.StartsWith("EnemyChameleon")) 
					{
						enemy.GetComponent<ChameleonEnemy>().ResumeSound();
					}
					if(enemy.name.StartsWith("EnemyBird")) 
					{
						enemy.GetComponent<BirdEnemy>().ResumeSound();
					}
					if(enemy.name.StartsWith("EnemyPig")) 
					{
						enemy.GetComponent<PigEnemy>().ResumeSound();
					}
					if(enemy.name.StartsWith("EnemyRat")) 
					{
						enemy.GetComponent<RatEnemy>().ResumeSound();
					}
				}
				
				// Standing enemies are matched the same way, with their own name prefixes.
				foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("EnemyStand"))
				{
					
					if(enemy.name.StartsWith("StandChameleon")) 
					{
						enemy.GetComponent<ChameleonEnemy>().ResumeSound();
					}
					if(enemy.name.StartsWith("StandBird")) 
					{
						enemy.GetComponent<BirdEnemy>().ResumeSound();
					}
					if(enemy.name.StartsWith("StandPig")) 
					{
						enemy.GetComponent<PigEnemy>().ResumeSound();
					}
					if(enemy.name.StartsWith("StandRat"))
					{
						enemy.GetComponent<RatEnemy>().ResumeSound();
					}
				}
			}
			else
			{
			
				//Pause
				Time.timeScale = 0;
				if(GameObject.Find("PauseCamera") != null)
				{					
					GameObject.Find("PauseCamera").GetComponent<Camera>().enabled = true;
				}
				
				if(GameObject.FindGameObjectWithTag("Player") != null)
				{	
					GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>().PauseSound();
				}
				
				foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("EnemyMove"))
				{
					
					if(enemy.name.StartsWith("EnemyChameleon")) 
					{
						enemy.GetComponent<ChameleonEnemy>().PauseSound();
					}
					if(enemy.name.StartsWith("EnemyBird")) 
					{
						enemy.GetComponent<BirdEnemy>().PauseSound();
					}
					if(enemy.name.StartsWith("EnemyPig")) 
					{
						enemy.GetComponent<PigEnemy>().PauseSound();
					}
					if(enemy.name.StartsWith("EnemyRat")) 
					{
						enemy.GetComponent<RatEnemy>().PauseSound();
					}
				}
				
				foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("EnemyStand"))
				{
					
					if(enemy.name.StartsWith("StandChameleon")) 
					{
						enemy.GetComponent<ChameleonEnemy>().PauseSound();
					}
					
					if(enemy.name.StartsWith("StandBird")) 
					{
						enemy.GetComponent<BirdEnemy>().PauseSound();
					}
					if(enemy.name.StartsWith("StandPig")) 
					{
						enemy.GetComponent<PigEnemy>().PauseSound();
					}
					if(enemy.name.StartsWith("StandRat"))
					{
						enemy.GetComponent<RatEnemy>().PauseSound();
					}
				}
			}
		}		
	}


	/// <summary>
	/// Turns each of the module's first obstacleCount obstacles to face its previous node,
	/// flattened to height 0, and skips empty entries. It also stores the module's obstacles in the
	/// obstacles field.
	/// </summary>
	void ObstaclesFloorAndRotation(ModuleClass module)
	{
		obstacles = module.useableObstacles;
		for(int i = 0; i < module.obstacleCount; i++)
		{				
			if(obstacles[i].currentObstacle == null)
			{
				continue;	
			}
			
			Transform prev = obstacles[i].currentObstacle.previousNode.transform;
			
			//The object will rotate on the XZ plane ONLY.
			Vector3 lookAtPoint = new Vector3(prev.position.x, 0, prev.position.z);											
			obstacles[i].transform.LookAt(lookAtPoint);										
		}
	}
	
	/// <summary>
	/// Sorts ground in place by object name, in ascending string.Compare order.
	/// </summary>
	void sortGround()
	{
		for(int i = 0; i < ground.Length; i++)
		{
			for(int j = i+1; j < ground.Length; j++)
			{
				if(string.Compare(ground[i].transform.name, ground[j].transform.name) > 0)
				{
					GameObject temp = ground[i];
					ground[i] = ground[j];
					ground[j] = temp;	
				}
			}
		}
	}
	
	/// <summary>
	/// Returns the best distance score as a float.
	/// </summary>
	public float GetDistance()
	{
		return maxDistance;	
	}
	
	public int GetScore()
	{
		// maxDistance already holds two points a kill.
		return maxDistance;
	}
	
	public int GetKills()
	{
		return levelSettings.enemiesKilled;
	}

	/// <summary>
	/// Marks real time at each load of a scene index above 1, which starts MoveCamera's 3.6 s hold.
	/// </summary>
	void OnLevelWasLoaded(int level)
	{
		if(level > 1)
		{
			startUpTime = Time.realtimeSinceStartup;
		}
	}

	/*
	 * Camera Movement
	 */
	void MoveCamera()
	{
		// Nothing moves while paused or during the post-game freeze.
		if(Time.timeScale == 0f)
		{
			return;
		}

		// Real time is used because it keeps counting while timeScale is 0.
		if(Time.realtimeSinceStartup - startUpTime < 3.6f)
		{
			return;
		}




		if(camera.current == camera.gameCamera && postGameCalled == false && Camera.main != null && playerOne != null)
		{
			// The iTween path eases toward the player offset and a fixed rotation tilted by the
			// player's pitch, then lerps by the player's height on top.
			if(useItweenForCamera)
			{
				iTween.MoveUpdate(Camera.main.gameObject, new Vector3(playerOne.transform.position.x +
				                                                      camera_xAdjust, camera_yAdjust, playerOne.transform.position.z - camera_zAdjust), 
				                  camera_pos_animation_time);
				iTween.RotateUpdate(Camera.main.gameObject, new Vector3(playerOne.transform.rotation.eulerAngles.x 
				                                                        + camera_xAxis_Rotation, camera_yAxis_Rotation, camera_zAxis_Rotation), 
				                    camera_axis_animation_time);
				
				Camera.main.transform.position = Vector3.Lerp(Camera.main.transform.position, Camera.main.transform.position + new Vector3(0f, playerOne.transform.position.y, 0f), Time.deltaTime * 2.0f);
			}
			else
			{
				// Example with useSlowUpDown: camera at y 10 and target at y 4 gives 7, so each
				// frame aims halfway. The lerp then covers Time.deltaTime * 2 of the gap, about
				// 0.033 at 60 fps.
				Vector3 pos = playerOne.transform.position + new Vector3(x, y, z);

				if(useSlowUpDown)
				{
					pos.y = mainCamera.position.y +  (pos.y - mainCamera.position.y)/2;
				}

				mainCamera.position = Vector3.Lerp(mainCamera.position, pos, Time.deltaTime * 2.0f);
			}
		}
	}
	
	/// <summary>
	/// Puts the camera back at the pose captured in Start.
	/// </summary>
	public void RestoreCamera()
	{
		Camera.main.transform.position = startingCameraPostion;
		Camera.main.transform.rotation = Quaternion.Euler(startingCameraRotation);
	}
	//Camera Movement Ends Here ---
}
