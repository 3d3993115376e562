/*
 * Builds a level out of modules: it chooses and orders the module list, hands modules out one at a
 * time, and places obstacles and standing enemies on each module. getPath is the entry point. It
 * reads Settings and LevelController, then either shuffles the existing list with each level's
 * custom modules pinned to fixed slots or, on boss levels, gathers modules from the scene and has
 * each one build its path. GetNextModule and GetLastPos share the spawnedModules counter, and both
 * spacing helpers put modules 50 units apart on x.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ModuleController : MonoBehaviour {
	public List<Transform> controlsPath;
	public List<Transform> enemyPath;
	
	/// <summary>
	/// Order matters here, because GetNextModule hands modules out by index and the custom-position
	/// arrays index into this array.
	/// </summary>
	public ModuleClass[] modules; //this holds the modules that will be used
	
	/// <summary>
	/// Running placement count: moduleConnect puts each module at x = modulesToUse * 50, and
	/// arrangeLevel resets it to 0 before it starts.
	/// </summary>
	public int modulesToUse;
		
	public bool modulesLevel;
	
	public bool boss1;
	public bool boss2;
		
	/// <summary>
	/// Set only by getModules and used as the loop bound in arrangeLevel.
	/// </summary>
	private int modulesUsed; //this is used to count how many modules are being used on the current level
	public int modulesLeft;
	
	/// <summary>
	/// Pinned modules per level: for level N, customModulesN[i] goes to slot
	/// customModulePositionsN[i] of modules. Each pair of arrays must be the same length, and every
	/// position must be below modules.Length.
	/// </summary>
	public GameObject[] customModules1;
	public int[] customModulePositions1;
	public GameObject[] customModules2;
	public int[] customModulePositions2;
	public GameObject[] customModules3;
	public int[] customModulePositions3;
	public GameObject[] customModules4;
	public int[] customModulePositions4;
	public GameObject[] customModules5;
	public int[] customModulePositions5;
	
	enum enemy{Pig, Rat, Bird, Chameleon};
	
	/// <summary>
	/// Indexed as four difficulty tiers of three prefabs each: indexes 0-2 for difficulty 1, 3-5
	/// for 2, 6-8 for 3 and 9-11 for 4.
	/// </summary>
	public GameObject[] standingEnemies;

	/// <summary>
	/// Starts at -1 so that the first GetNextModule call raises it to 0 and returns modules[0].
	/// </summary>
	private int spawnedModules = -1;

	private Settings levelSettings;
    private LevelController levelController;
	
	// Use this for initialization
	void Start () {
		levelSettings = FindObjectOfType(typeof(Settings)) as Settings;
        levelController = GameObject.Find("LevelController").GetComponent<LevelController>();
	}
	
	//this function will place obstacles on the module
	public void placeObstacles(ModuleClass module)
	{
		// Custom modules are left exactly as they are; only the other modules get shuffled and
		// thinned.
		if(!module.isCustom)
		{
			// A Fisher-Yates shuffle of the first obstacleCount candidate spots, so the first
			// Number_of_Obstacles entries end up as a random pick.
			for(int i = module.obstacleCount - 1; i > 0; i--)
			{
				// Integer Random.Range excludes the upper bound, so r runs from 0 to i and a slot
				// may keep its obstacle.
				int r = Random.Range(0, i + 1);
				
				Transform temp = module.obstacles[i].transform;
					
				module.obstacles[i] = module.obstacles[r];
					
				module.obstacles[r] = temp;
			}

			// Moves each usable obstacle onto one of the shuffled spots and flags it as in use;
			// removeObstacles clears these flags later.
			for(int i = 0; i < module.Number_of_Obstacles; i++)
			{
				module.useableObstacles[i].transform.position = module.obstacles[i].transform.position;
				module.useableObstacles[i].inUse = true;
			}

			// Pairs each placed obstacle with the testing entry at an equal position. If several
			// entries match, the last one wins; if none match, currentObstacle keeps its previous
			// value.
			for(int i = 0; i < module.Number_of_Obstacles; i++)
			{
				for(int j = 0; j < module.Number_of_Obstacles; j++)
				{
					if(module.useableObstacles[i].transform.position == module.testing[j].transform.position)
					{
						module.useableObstacles[i].currentObstacle = module.testing[j];
					}
				}
			}
			
			// Four slots are assumed. GetCurrentObstaclePerModule returning 3 removes 1, returning
			// 1 removes 3, and 4 or more removes none.
			int obstaclesToRemove = 4 - levelController.GetCurrentObstaclePerModule();

			List<int> numbersUsed = new List<int>();

			int tries = 0;

			// Picks distinct random indexes from 0 to 3. Only four distinct indexes exist, so the
			// 1000-try cap is what ends the loop when more than four removals are asked for.
			while (obstaclesToRemove > 0 && tries < 1000)
			{
				tries++;

				int r = Random.Range(0, 4);

				bool alreadyRemoved = false;

				for (int j = 0; j < numbersUsed.Count; j++)
				{
					if (r == numbersUsed[j])
					{
						alreadyRemoved = true;
						break;
					}
				}

				if (!alreadyRemoved)
				{
					numbersUsed.Add(r);

					// Drops the obstacle 100 units down in its local space instead of disabling
					// it, so inUse stays true.
					module.useableObstacles[r].transform.Translate(0, -100, 0);

					obstaclesToRemove--;
				}
			}
		}
	}
	
	//removes all the obstacles from this module
	public void removeObstacles(ModuleClass module)
	{
		// Only clears the in-use flags; obstacles keep the positions placeObstacles gave them.
		if(module.obstacles.Length > 1)
		{
			for(int i = 0; i < module.obstacleCount; i++)
			{
				module.useableObstacles[i].inUse = false;
			}
		}
	}
	
	/// <summary>
	/// Destroys whichever standing enemies placeStanding created. The four fields are not reset
	/// here, and Unity reports them as null only after the deferred Destroy has run.
	/// </summary>
	public void removeStanding(ModuleClass module)
	{
		if(module.standingOne != null)
		{
			Destroy(module.standingOne.gameObject);
		}
		if(module.standingTwo != null)
		{
			Destroy(module.standingTwo.gameObject);
		}
		if(module.standingThree != null)
		{
			Destroy(module.standingThree.gameObject);
		}
		if(module.standingFour != null)
		{
			Destroy(module.standingFour.gameObject);
		}
	}
	
	public void placeStanding(ModuleClass module)
	{
		//controls which enemies get placed on the module
		if(module.isCustom)
		{
			return;
		}
			
		int[] temps = new int[4];
		
		int numberToCreate;
		
		// The endless scene gets its enemy count and difficulty from its own LevelController
		// methods; every other scene uses the regular ones.
		if(Application.loadedLevelName == "Dojo Endless")
		{
			numberToCreate = levelController.GetNumberOfStandingEndless();	
		}
		else
		{
			numberToCreate = levelController.GetNumberOfStanding();
		}
		
		// Counts outside 1-4 fall through to default and place nothing. Enemy k always goes to
		// enemyPoints[k], so the module needs at least as many points as enemies.
		switch(numberToCreate)
		{
		case 1:
			int temp = 1;
			
			if(Application.loadedLevelName == "Dojo Endless")
			{
				temp = levelController.GetNextEnemyDifficulty();
			}		
			else
			{
				temp = levelController.GetActualNextEnemyDificulty();
			}
			
			// Difficulty d selects prefab indexes 3(d-1) to 3d-1; for example, d = 3 gives 6, 7 or
			// 8. Any other value leaves the slot at 0, the first prefab.
			if(temp == 1)
			{
				temps[0] = Random.Range(0, 3);
			}
			else if(temp == 2)
			{
				temps[0] = Random.Range(3, 6);
			}
			else if(temp == 3)
			{
				temps[0] = Random.Range(6, 9);
			}
			else if(temp == 4)
			{
				temps[0] = Random.Range(9, 12);
			}

			// Instantiated with the default rotation and then moved onto the spawn point. The
			// EnemyClass reference is kept so that removeStanding can destroy it.
			GameObject tempStandOne = Instantiate (standingEnemies[temps[0]]) as GameObject;
			tempStandOne.transform.position = module.enemyPoints[0].gameObject.transform.position;
			module.standingOne = tempStandOne.GetComponent<EnemyClass>();
			break;
		case 2:
			// Same mapping as case 1, with a fresh difficulty asked of LevelController for each
			// enemy before any of them is instantiated.
			for(int i = 0; i < 2; i++)
			{
				int temp2 = 1;
				
				if(Application.loadedLevelName == "Dojo Endless")
				{
					temp2 = levelController.GetNextEnemyDifficulty();
				}		
				else
				{
					temp2 = levelController.GetActualNextEnemyDificulty();
				}
				
				if(temp2 == 1)
				{
					temps[i] = Random.Range(0, 3);
				}
				else if(temp2 == 2)
				{
					temps[i] = Random.Range(3, 6);
				}
				else if(temp2 == 3)
				{
					temps[i] = Random.Range(6, 9);
				}
				else if(temp2 == 4)
				{
					temps[i] = Random.Range(9, 12);
				}
			}

			GameObject tempStandOne1 = Instantiate (standingEnemies[temps[0]]) as GameObject;
			tempStandOne1.transform.position = module.enemyPoints[0].gameObject.transform.position;
			module.standingOne = tempStandOne1.GetComponent<EnemyClass>();
			
			GameObject tempStandTwo2 = Instantiate (standingEnemies[temps[1]]) as GameObject;
			tempStandTwo2.transform.position = module.enemyPoints[1].gameObject.transform.position;
			module.standingTwo = tempStandTwo2.GetComponent<EnemyClass>();
			break;
		case 3:
			// As in case 2, but for three enemies.
			for(int i = 0; i < 3; i++)
			{
				int temp3 = 1;
				
				if(Application.loadedLevelName == "Dojo Endless")
				{
					temp3 = levelController.GetNextEnemyDifficulty();
				}		
				else
				{
					temp3 = levelController.GetActualNextEnemyDificulty();
				}
				
				if(temp3 == 1)
				{
					temps[i] = Random.Range(0, 3);
				}
				else if(temp3 == 2)
				{
					temps[i] = Random.Range(3, 6);
				}
				else if(temp3 == 3)
				{
					temps[i] = Random.Range(6, 9);
				}
				else if(temp3 == 4)
				{
					temps[i] = Random.Range(9, 12);
				}
			}

			GameObject tempStandOne2 = Instantiate (standingEnemies[temps[0]]) as GameObject;
			tempStandOne2.transform.position = module.enemyPoints[0].gameObject.transform.position;
			module.standingOne = tempStandOne2.GetComponent<EnemyClass>();
			
			GameObject tempStandTwo3 = Instantiate (standingEnemies[temps[1]]) as GameObject;
			tempStandTwo3.transform.position = module.enemyPoints[1].gameObject.transform.position;
			module.standingTwo = tempStandTwo3.GetComponent<EnemyClass>();
			
			GameObject tempStandThree = Instantiate (standingEnemies[temps[2]]) as GameObject;
			tempStandThree.transform.position = module.enemyPoints[2].gameObject.transform.position;
			module.standingThree = tempStandThree.GetComponent<EnemyClass>();
			break;
		case 4:
			// As in case 2, but for four enemies, and each chosen tier is also logged.
			for(int i = 0; i < 4; i++)
			{
				int temp4 = 1;
				
				if(Application.loadedLevelName == "Dojo Endless")
				{
					temp4 = levelController.GetNextEnemyDifficulty();
				}		
				else
				{
					temp4 = levelController.GetActualNextEnemyDificulty();
				}
				
				if(temp4 == 1)
				{
					temps[i] = Random.Range(0, 3);
					Debug.Log("Create 1");
				}
				else if(temp4 == 2)
				{
					temps[i] = Random.Range(3, 6);
					Debug.Log("Create 2");
				}
				else if(temp4 == 3)
				{
					temps[i] = Random.Range(6, 9);
					Debug.Log("Create 3");
				}
				else if(temp4 == 4)
				{
					temps[i] = Random.Range(9, 12);
					Debug.Log("Create 4");
				}
			}

			GameObject tempStandOne3 = Instantiate (standingEnemies[temps[0]]) as GameObject;
			tempStandOne3.transform.position = module.enemyPoints[0].gameObject.transform.position;
			module.standingOne = tempStandOne3.GetComponent<EnemyClass>();
			
			GameObject tempStandTwo4 = Instantiate (standingEnemies[temps[1]]) as GameObject;
			tempStandTwo4.transform.position = module.enemyPoints[1].gameObject.transform.position;
			module.standingTwo = tempStandTwo4.GetComponent<EnemyClass>();
			
			GameObject tempStandThree1 = Instantiate (standingEnemies[temps[2]]) as GameObject;
			tempStandThree1.transform.position = module.enemyPoints[2].gameObject.transform.position;
			module.standingThree = tempStandThree1.GetComponent<EnemyClass>();
			
			GameObject tempStandFour = Instantiate (standingEnemies[temps[3]]) as GameObject;
			tempStandFour.transform.position = module.enemyPoints[3].gameObject.transform.position;
			module.standingFour = tempStandFour.GetComponent<EnemyClass>();
			break;
		default:
			break;
		}
	}
	
	//gets the collective path from all modules and amalgamates them into
	//one path
	public void getPath()
	{		
		// Start may not have run yet when this is called, so the lookup is repeated here.
		if(levelController == null)
		{
			levelController = GameObject.Find("LevelController").GetComponent<LevelController>();
		}
		
		//holds nodes that makeup the control path
		controlsPath = new List<Transform>();
		
		// Fetched again on every call so the branches below never depend on Start having run.
		levelSettings = FindObjectOfType(typeof(Settings)) as Settings;
		
		// Regular levels reorder the modules array they already have. boss1 wins when both flags
		// are set, and only boss1 also builds enemy paths.
		if(!boss1 && !boss2)
		{
			modulesLeft = levelController.GetCurrentModulesToComplete();

			modulesLevel = levelSettings.randomized;
			
			SortModulesCorrect();
		}
		else if(boss1)
		{
			getModules();
			modulePath();
			enemiesPath();
		}
		else if(boss2)
		{
			getModules();
			modulePath();
		}
	}

	void getModules()
	{
		List<ModuleClass> temp = new List<ModuleClass>();
		
		//adds the modules found in the scene to the modules array
		foreach(GameObject module in GameObject.FindGameObjectsWithTag("Module"))
		{
			// Non-custom modules are always kept; a custom module is kept only if it is listed for
			// the current level.
			if(!module.GetComponent<ModuleClass>().isCustom)
			{
				temp.Add(module.GetComponent<ModuleClass>());
			}
			else
			{
				bool isLevelCustom = false;
				
				if(levelSettings.currentLevel == 1)
				{
					for(int i = 0; i < customModules1.Length; i++)
					{
						if(customModules1[i] == module)
						{
							isLevelCustom = true;
						}
					}
				}
				
				if(levelSettings.currentLevel == 2)
				{
					for(int i = 0; i < customModules2.Length; i++)
					{
						if(customModules2[i] == module)
						{
							isLevelCustom = true;
						}
					}
				}
				
				if(levelSettings.currentLevel == 3)
				{
					for(int i = 0; i < customModules3.Length; i++)
					{
						if(customModules3[i] == module)
						{
							isLevelCustom = true;
						}
					}
				}
				
				if(levelSettings.currentLevel == 4)
				{
					for(int i = 0; i < customModules4.Length; i++)
					{
						if(customModules4[i] == module)
						{
							isLevelCustom = true;
						}
					}
				}
				
				if(levelSettings.currentLevel == 5)
				{
					for(int i = 0; i < customModules5.Length; i++)
					{
						if(customModules5[i] == module)
						{
							isLevelCustom = true;
						}
					}
				}
				
				if(isLevelCustom)
				{
					temp.Add(module.GetComponent<ModuleClass>());
				}
				else
				{
					// Unlisted custom modules are moved 1000 units along each axis rather than
					// destroyed; when currentLevel is outside 1-5, that covers every custom
					// module.
					module.transform.Translate(-1000, -1000, -1000);
				}
			}
		}
		
		modules = temp.ToArray();
		
		modulesUsed = modules.Length;
	}
	
	//places the module the correct distance from the previous module
	public void moduleConnect(ModuleClass module)
	{
		// Resetting to the origin first makes the result independent of where the module was; with
		// modulesToUse at 2 it ends at (100, 0, 0).
		module.transform.position = new Vector3(0,0,0);
		
		module.transform.position = new Vector3(module.transform.position.x + (modulesToUse * 50), module.transform.position.y, module.transform.position.z);
		
		modulesToUse++;
	}
	
	private void arrangeLevel()
	{
		modulesToUse = 0;
		
		while(modulesToUse < modulesUsed)
		{
			// Unlike moduleConnect, this adds to the current position, so module k shifts by 50k
			// from wherever it sits, and a second call doubles the offsets.
			modules[modulesToUse].transform.position = new Vector3(modules[modulesToUse].transform.position.x + (modulesToUse * 50), modules[modulesToUse].transform.position.y, modules[modulesToUse].transform.position.z);
			
			modulesToUse++;
		}
	}
	
	private void modulePath()
	{
		foreach(ModuleClass module in modules)
		{
			module.generatePath();
		}
	}
	
	private void enemiesPath()
	{
		foreach(ModuleClass module in modules)
		{
			module.generateEnemyPath();
		}
	}
	
	private void randomLevel()
	{
		for(int i = modules.Length - 1; i > 0; i--)
		{
			// Random.Range(0, i) never returns i, so every pass swaps slot i with a strictly
			// earlier slot.
			int r = Random.Range(0, i);
			
			ModuleClass temp = modules[i];
				
			modules[i] = modules[r];
				
			modules[r] = temp;
		}

		// Swaps each listed custom module into its fixed slot, and the displaced module takes the
		// custom module's old index. For example, if customModules1[0] is at index 4 and
		// customModulePositions1[0] is 0, indexes 0 and 4 trade places.
		if(levelSettings.currentLevel == 1)
		{
			for(int i = 0; i < customModules1.Length; i++)
			{
				for(int j = 0; j < modules.Length; j++)
				{
					if(customModules1[i] == modules[j].gameObject)
					{
						ModuleClass temp = modules[customModulePositions1[i]];
						modules[customModulePositions1[i]] = modules[j];
						modules[j] = temp;
					}
				}
			}
		}
		else if(levelSettings.currentLevel == 2)
		{
			for(int i = 0; i < customModules2.Length; i++)
			{
				for(int j = 0; j < modules.Length; j++)
				{
					if(customModules2[i] == modules[j].gameObject)
					{
						ModuleClass temp = modules[customModulePositions2[i]];
						modules[customModulePositions2[i]] = modules[j];
						modules[j] = temp;
					}
				}
			}
		}
		else if(levelSettings.currentLevel == 3)
		{
			for(int i = 0; i < customModules3.Length; i++)
			{
				for(int j = 0; j < modules.Length; j++)
				{
					if(customModules3[i] == modules[j].gameObject)
					{
						ModuleClass temp = modules[customModulePositions3[i]];
						modules[customModulePositions3[i]] = modules[j];
						modules[j] = temp;
					}
				}
			}
		}
		else if(levelSettings.currentLevel == 4)
		{
			for(int i = 0; i < customModules4.Length; i++)
			{
				for(int j = 0; j < modules.Length; j++)
				{
					if(customModules4[i] == modules[j].gameObject)
					{
						ModuleClass temp = modules[customModulePositions4[i]];
						modules[customModulePositions4[i]] = modules[j];
						modules[j] = temp;
					}
				}
			}
		}
		else if(levelSettings.currentLevel == 5)
		{
			for(int i = 0; i < customModules5.Length; i++)
			{
				for(int j = 0; j < modules.Length; j++)
				{
					if(customModules5[i] == modules[j].gameObject)
					{
						ModuleClass temp = modules[customModulePositions5[i]];
						modules[customModulePositions5[i]] = modules[j];
						modules[j] = temp;
					}
				}
			}
		}
	}
	
	private void sortModules()
	{
		//order module
		for(int i = 0; i < modules.Length; i++)
		{
			for( int j = i + 1; j <  modules.Length; j++)
			{
				// An exchange sort into ascending name order using culture-aware string.Compare; n
				// modules take n(n-1)/2 comparisons.
				if(string.Compare(modules[i].name, modules[j].name) > 0)
				{
					ModuleClass temp = modules[i];
					modules[i] = modules[j];
					modules[j] = temp;
				}
			}
		}
	}
	
	public void SortModulesCorrect()
	{
		// Same shuffle as in randomLevel.
		for(int i = modules.Length - 1; i > 0; i--)
		{
			int r = Random.Range(0, i);
			
			ModuleClass temp = modules[i];
				
			modules[i] = modules[r];
				
			modules[r] = temp;
		}
		
		// Writes each custom module straight into its slot instead of swapping, so the module the
		// shuffle put there is no longer in the array. A currentLevel outside 1-5 leaves the
		// shuffle untouched.
		if(levelSettings.currentLevel == 1)
		{
			for(int i = 0; i < customModules1.Length; i++)
			{
				modules[customModulePositions1[i]]= customModules1[i].GetComponent<ModuleClass>();
			}
		}
		else if(levelSettings.currentLevel == 2)
		{
			for(int i = 0; i < customModules2.Length; i++)
			{
				modules[customModulePositions2[i]] = customModules2[i].GetComponent<ModuleClass>();
			}
		}
		else if(levelSettings.currentLevel == 3)
		{
			for(int i = 0; i < customModules3.Length; i++)
			{
				modules[customModulePositions3[i]] = customModules3[i].GetComponent<ModuleClass>();
			}
		}
		else if(levelSettings.currentLevel == 4)
		{
			for(int i = 0; i < customModules4.Length; i++)
			{
				modules[customModulePositions4[i]] = customModules4[i].GetComponent<ModuleClass>();
			}
		}
		else if(levelSettings.currentLevel == 5)
		{
			for(int i = 0; i < customModules5.Length; i++)
			{
				modules[customModulePositions5[i]] = customModules5[i].GetComponent<ModuleClass>();
			}
		}

	}

	public GameObject GetNextModule()
	{
		spawnedModules++;
		
		// Wraps around: with three modules, successive calls return indexes 0, 1, 2, 0 and so on.
		// An empty array makes the modulo throw DivideByZeroException.
		int moduleNumber = spawnedModules % (modules.Length);
	
		return modules[moduleNumber].gameObject;
	}
	
	public Vector3 GetLastPos()
	{
		// Uses the same counter and the same 50-unit spacing: after the third GetNextModule call
		// it gives (100, 0, 0), and before any call it gives (-50, 0, 0).
		return new Vector3(spawnedModules * 50, 0, 0);
	}
}
