/*
 * Builds one track module at runtime. Awake gathers numbered path children into pathList and
 * enemyList. Outside the boss scenes, Start picks four obstacle prefabs using the
 * LevelController's difficulty odds, places them on numbered grid points, turns each toward a
 * path, and spawns up to four standing enemies from the ModuleController's prefab array. Start
 * relies on Awake having created toDestroy and filled pathList. Inside Start, getObstacles and
 * getObstaclePositions must run before PlaceObstacle, which reads both results by the same slot
 * index.
 */
using UnityEngine;
using System.Collections.Generic;
using P31;
using P31.Serialization;

public class ModuleClass : MonoBehaviour {

	public List<Transform> pathList;		//used by the obstacles to find their path which they follow to their objectpoints
	public List<Transform> enemyList;
	/// <summary>
	/// Filled by getObstaclePositions with ObjectPoint children; it is never cleared there, so
	/// positions pile up if that method runs more than once.
	/// </summary>
	public List<Transform> obst;			

	public Transform[] obstacles;			//Create a grid of object positions
	
	public Obstacle[] testing;
	public List<Obstacle> test;

	/// <summary>
	/// getObstacles shuffles this array and then replaces it with its picks, so after Start index k
	/// holds the prefab for grid slot k.
	/// </summary>
	public ObstacleClass[] useableObstacles;	//Obstacle Prefab List
	public ObstacleClass[] oneCoinObst;
	public ObstacleClass[] threeCoinObst;

	public int Number_of_Obstacles;		//Constants
	public int Max_Obs;
	public int Number_of_Enemies;
	public int Max_Ene;
	public int Number_of_Standing;
	public int Max_Sta;
	public int useableObstacleCount;
	public int obstacleCount;
	public string moduleName;

	/// <summary>
	/// Child count of controlPath set in generatePath; generateEnemyPath reuses it, so generatePath
	/// must run first and enemyPath needs matching Path children.
	/// </summary>
	int paths;

	public Transform controlPath;						
	string controlName;
	
	public Transform enemyPath;						
	string enemyName;

	public Transform obstacleContainer = null;			//Grid that dude will use for his future
	string obsName;										//placement

	/// <summary>
	/// Number of ObjectPoint children read by getObstaclePositions.
	/// </summary>
	private int obsnum;
	
	public EnemyClass[] standingEnemies;
	public EnemyClass standingOne;
	public EnemyClass standingTwo;
	public EnemyClass standingThree;
	public EnemyClass standingFour;
	public EnemyPoint[] enemyPoints;
	
	private GameObject[] myStandingEnemies;
	
	/// <summary>
	/// When true, getObstacles, randomizeObstacles, getObstaclePositions, PlaceObstacle and
	/// PlaceStandingEnemy all return at once, leaving the prefab's own placed content.
	/// </summary>
	public bool isCustom;

	/// <summary>
	/// Receives every obstacle and enemy this module instantiates; it is created in Awake, so the
	/// placement calls in Start depend on Awake having run.
	/// </summary>
	private List<GameObject> toDestroy;

	private LevelController levelController;

	/// <summary>
	/// Fractions spaced 0.1 apart; Awake fills ten of them for modules with no enemies, and Start
	/// rebuilds the array when it holds fewer entries than Number_of_Enemies.
	/// </summary>
	public float[] movingEnemyPositions;

	//1 - Dojo
	//2 - Garden
	//3 - Mountain
	//4 - Volcano
	public int environment = 0;

	public GameObject coin;

	//------------------------------
	
	void Awake(){
		// Boss2Scene skips both path builders; in Boss3Scene generatePath still runs and rebuilds
		// its list from a renamed child, while generateEnemyPath returns early.
		if(Application.loadedLevelName != "Boss2Scene"){
			generatePath();
			generateEnemyPath();
		}
		toDestroy = new List<GameObject>();
		if(Number_of_Enemies == 0){
			GenerateEndlessEnemyPositions();
		}
		// Calls IncreaseSpeed on the player once for every module that wakes.
		CharacterClass myDude = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>();
		myDude.IncreaseSpeed();
	}

	public void GenerateEndlessEnemyPositions(){
		// i from 0 to 9 gives 0.0, 0.1 up to 0.9; the array is replaced, not extended.
		movingEnemyPositions = new float[10];
		for(int i = 0; i < 10; i++){
			movingEnemyPositions[i] = 0.1f *i;
		}
	}

	void Start(){ 
		levelController = GameObject.Find("LevelController").GetComponent<LevelController>();
		//On Start we'll check if the module contains enough moving positions. If it doesn't add the necessary amount after the last one 
		//(these won't be overlapped by the same enemy from the other module) because the enemies last position is the next position
		if(movingEnemyPositions.Length < Number_of_Enemies){
			// Example: Number_of_Enemies 3 with only two stored positions gives a new array of 0,
			// 0.1 and 0.2; the old values are dropped.
			movingEnemyPositions = new float[Number_of_Enemies];
			for(int i = 0; i < Number_of_Enemies; i++){
				movingEnemyPositions[i] = 0.1f *i;
			}
		}
		//Module Generation
		//Boss Module -------
		if(Application.loadedLevelName == "Boss1Scene" || Application.loadedLevelName == "Boss2Scene" || Application.loadedLevelName == "Boss3Scene"){
			//Do Nothing
		} else {
		//-------------------
			getObstacles();
			// PlaceObstacle reads useableObstacles and obstacles at indexes 0 to 3, and
			// PlaceStandingEnemy may read enemyPoints at 0 to 3.
			getObstaclePositions();
			GetStanding();
			PlaceObstacle(0);
			PlaceObstacle(1);
			PlaceObstacle(2);
			PlaceObstacle(3);
			PlaceStandingEnemy(0);
			PlaceStandingEnemy(1);
			PlaceStandingEnemy(2);
			PlaceStandingEnemy(3);
		}
	}

	public void generatePath(){
		if(Application.loadedLevelName == "Boss2Scene" || Application.loadedLevelName == "Boss3Scene"){	//Dojo's obstacle movement/position generation is attached to the same controlpath, whcih is bad for building + destroying levels on the fly
														//So i override the name for this scene
			controlName = "ControlPath" + name.Substring(6);
			pathList = new List<Transform>();
			controlPath = transform.FindChild (controlName);
		}
		// Children are looked up as Path1 to PathN by name, so list order follows the numbers; a
		// gap in the numbering adds null.
		paths = controlPath.transform.childCount;
		for(int i = 1;i<paths+1;i++){
			pathList.Add(controlPath.transform.FindChild("Path" + i));
		}
	}

	public void generateEnemyPath(){
		if(Application.loadedLevelName == "Boss2Scene" || Application.loadedLevelName == "Boss3Scene"){
			return;
		}
		for(int i = 1;i<paths+1;i++){
			enemyList.Add(enemyPath.transform.FindChild("Path" + i));
		}
	}

	public void getObstacles(){			//Obstacles need to spawn in random locations

		if(isCustom){ //Don't generate, randomize or anything, read from the actual prefab
			return;
		}

		// Shuffling first makes the first-match scans below pick a random prefab of the wanted
		// difficulty rather than always the earliest one.
		randomizeObstacles ();


		float easyPrecentage = GameObject.Find("LevelController").GetComponent<LevelController>().GetCurrentEasyPercentage ();
		float mediumPercentage = GameObject.Find("LevelController").GetComponent<LevelController>().GetCurrentMediumPercentage();

		//If we're in Dojo Endless lets upgrade the Dojo
		if(Application.loadedLevelName == "Dojo Endless"){
			GameObject.Find("LevelController").GetComponent<LevelController>().UpgradeDificulty();		//Doesn't touch garden
		}

		// Working copies let picks be removed, so the same prefab is not used twice in this
		// module.
		List<ObstacleClass> newOb = new List<ObstacleClass>();
		for(int i = 0; i < useableObstacles.Length; i++){
			newOb.Add(useableObstacles[i]);
		}
		List<ObstacleClass> tempOb = new List<ObstacleClass>();
		for(int i = 0; i < oneCoinObst.Length; i++){
			tempOb.Add(oneCoinObst[i]);
		}
		List<ObstacleClass> tempOb2 = new List<ObstacleClass>();
		for(int i = 0; i < threeCoinObst.Length; i++){
			tempOb2.Add(threeCoinObst[i]);
		}
		List<ObstacleClass> myNewObstacles = new List<ObstacleClass>();
		// Even odds. When true, slot randInt draws from useableObstacles and the other three slots
		// from oneCoinObst. When false, slot randInt draws from threeCoinObst and the other three
		// from useableObstacles.
		bool hasThreeCoin = false;
		if(Random.value < 0.50f){
			hasThreeCoin = true;
		}
		// Integer Random.Range excludes its upper bound, so randInt is 0 to 3, one of the four
		// slots.
		int randInt = Random.Range(0,4);
		for(int i = 0;i < 4; i++){
			float randomTest = Random.value;

			if(hasThreeCoin){
				if(i == randInt){
					// Example with easy 0.5 and medium 0.3: randomTest 0.4 wants difficulty 0, 0.7
					// wants 1, and 0.9 wants 2. The inner scan takes the first match, removes it
					// and sets j to Count to end the outer loop. If nothing matches, the outer
					// loop only repeats the failing scan and the slot adds nothing.
					for(int j = 0; j < newOb.Count;j++){
						if(randomTest <= easyPrecentage){ //greens
							for(int k = 0; k < newOb.Count;k++){
								if(newOb[k].difficulty == 0){
									myNewObstacles.Add(newOb[k]);
									newOb.RemoveAt(k);
									j = newOb.Count;
									break;
								}
							}
						} else if(randomTest > easyPrecentage && randomTest <= mediumPercentage + easyPrecentage){ //yellows
							for(int k = 0; k < newOb.Count;k++){
								if(newOb[k].difficulty == 1){
									myNewObstacles.Add(newOb[k]);
									newOb.RemoveAt(k);
									j = newOb.Count;
									break;
								}
							}
						} else { //reds
							for(int k = 0; k < newOb.Count;k++){
								if(newOb[k].difficulty == 2){
									myNewObstacles.Add(newOb[k]);
									newOb.RemoveAt(k);
									j = newOb.Count;
									break;
								}
							}
						}
					}
				} else {
					// Same band choice and scan as above, drawing from the one-coin copy.
					for(int j = 0; j < tempOb.Count;j++){
						if(randomTest <= easyPrecentage){ //greens
							for(int k = 0; k < tempOb.Count;k++){
								if(tempOb[k].difficulty == 0){
									myNewObstacles.Add(tempOb[k]);
									tempOb.RemoveAt(k);
									j = tempOb.Count;
									break;
								}
							}
						} else if(randomTest > easyPrecentage && randomTest <= mediumPercentage + easyPrecentage){ //yellows
							for(int k = 0; k < tempOb.Count;k++){
								if(tempOb[k].difficulty == 1){
									myNewObstacles.Add(tempOb[k]);
									tempOb.RemoveAt(k);
									j = tempOb.Count;
									break;
								}
							}
						} else { //reds
							for(int k = 0; k < tempOb.Count;k++){
								if(tempOb[k].difficulty == 2){
									myNewObstacles.Add(tempOb[k]);
									tempOb.RemoveAt(k);
									j = tempOb.Count;
									break;
								}
							}
						} 
					}
				}
			} else {
				if(i == randInt){
					// Same band choice and scan, drawing from the three-coin copy.
					for(int j = 0; j < tempOb2.Count;j++){
						if(randomTest <= easyPrecentage){ //greens
							for(int k = 0; k < tempOb2.Count;k++){
								if(tempOb2[k].difficulty == 0){
									myNewObstacles.Add(tempOb2[k]);
									tempOb2.RemoveAt(k);
									j = tempOb2.Count;
									break;
								}
							}
						} else if(randomTest > easyPrecentage && randomTest <= mediumPercentage + easyPrecentage){ //yellows
							for(int k = 0; k < tempOb2.Count;k++){
								if(tempOb2[k].difficulty == 1){
									myNewObstacles.Add(tempOb2[k]);
									tempOb2.RemoveAt(k);
									j = tempOb2.Count;
									break;
								}
							}
						} else { //reds
							for(int k = 0; k < tempOb2.Count;k++){
								if(tempOb2[k].difficulty == 2){
									myNewObstacles.Add(tempOb2[k]);
									tempOb2.RemoveAt(k);
									j = tempOb2.Count;
									break;
								}
							}
						} 
					}
				} else {
					// Same band choice and scan, drawing from the copy of useableObstacles.
					for(int j = 0; j < newOb.Count;j++){
						if(randomTest <= easyPrecentage){ //greens
							for(int k = 0; k < newOb.Count;k++){
								if(newOb[k].difficulty == 0){
									myNewObstacles.Add(newOb[k]);
									newOb.RemoveAt(k);
									j = newOb.Count;
									break;
								}
							}
						} else if(randomTest > easyPrecentage && randomTest <= mediumPercentage + easyPrecentage){ //yellows
							for(int k = 0; k < newOb.Count;k++){
								if(newOb[k].difficulty == 1){
									myNewObstacles.Add(newOb[k]);
									newOb.RemoveAt(k);
									j = newOb.Count;
									break;
								}
							}
						} else { //reds
							for(int k = 0; k < newOb.Count;k++){
								if(newOb[k].difficulty == 2){
									myNewObstacles.Add(newOb[k]);
									newOb.RemoveAt(k);
									j = newOb.Count;
									break;
								}
							}
						} 
					}
				}
			}

		}
		// A slot can come up empty, so the result may hold fewer than four prefabs;
		// useableObstacleCount records the real number.
		useableObstacles = myNewObstacles.ToArray();
		useableObstacleCount = useableObstacles.Length;
	}

	public void randomizeObstacles(){
		if(isCustom){ //Don't generate, randomize or anything, read from the actual prefab
			return;
		}
		// Fisher-Yates shuffle: for length 4, i runs 3, 2, 1 and each entry swaps with a random
		// index from 0 to i, inclusive because the integer upper bound is exclusive.
		for(int i = useableObstacles.Length-1;i>0;i--){
			int rand = Random.Range(0, i + 1);	
			ObstacleClass tInst = useableObstacles[i] ;
			useableObstacles[i] = useableObstacles[rand];
			useableObstacles[rand] = tInst; 
		}
		for(int i = oneCoinObst.Length-1;i>0;i--){
			int rand = Random.Range(0, i + 1);	
			ObstacleClass tInst = oneCoinObst[i] ;
			oneCoinObst[i] = oneCoinObst[rand];
			oneCoinObst[rand] = tInst; 
		}
		for(int i = threeCoinObst.Length-1;i>0;i--){
			int rand = Random.Range(0, i + 1);	
			ObstacleClass tInst = threeCoinObst[i] ;
			threeCoinObst[i] = threeCoinObst[rand];
			threeCoinObst[rand] = tInst; 
		}
	}

	public void getObstaclePositions(){
		if(isCustom){ //Don't generate, randomize or anything, read from the actual prefab
			return;
		}
		//Create Grid
		obsnum = obstacleContainer.transform.childCount;
		// Numbering starts at 1 and maps to index 0, so ObjectPoint1 becomes slot 0.
		for(int i = 1;i<obsnum+1;i++){
			obst.Add(obstacleContainer.transform.FindChild("ObjectPoint" + i));
		}
		obstacles = obst.ToArray();
		obstacleCount = obstacles.Length;
	}

	private void PlaceObstacle(int obsCount){
		if(isCustom){ //Don't generate, randomize or anything, read from the actual prefab
			return;
		}
		// Pairs the picked prefab with the grid point of the same index. Parenting it to the
		// module means Kill's Destroy removes it too.
		GameObject tmpObstacle = Instantiate (useableObstacles[obsCount].gameObject, obstacles[obsCount].transform.position, Quaternion.identity) as GameObject;
		tmpObstacle.transform.parent = gameObject.transform;
		
		Transform closestPath = pathList[0];		//Place in  the correct z

		// Chooses the path with the greatest x still below the obstacle's x. Example: obstacle at
		// x 5 with paths at 0, 3 and 7 chooses 3. pathList[0] is the starting choice even if it
		// lies at or past the obstacle, and it is kept when no other path qualifies.
		for(int i=1;i<pathList.Count;i++){
			if(tmpObstacle.transform.position.x > pathList[i].position.x){
				if(pathList[i].position.x > closestPath.position.x){
					closestPath = pathList[i];
				}
			}
		}

		
		Vector3 lookpos = closestPath.position;
		// With the target's height set to zero, LookAt aims the obstacle at the path's
		// ground-level point.
		lookpos.y = 0;
		tmpObstacle.transform.LookAt(lookpos);
		toDestroy.Add(tmpObstacle);
	}
	
	private void GetStanding(){
		// PlaceStandingEnemy indexes this array from 0 to 11, in groups of three per enemy
		// difficulty.
		myStandingEnemies = GameObject.Find("ModuleController").GetComponent<ModuleController>().standingEnemies;
	}
	
	private void PlaceStandingEnemy(int eCount){
		if(isCustom){ //Don't generate, randomize or anything, read from the actual prefab
			return;
		}
		int numberOfStandingEnemies = 0;
		if(Application.loadedLevelName == "Dojo Endless"){
			numberOfStandingEnemies = levelController.GetNumberOfStandingEndless();
		} else {
			numberOfStandingEnemies = levelController.GetNumberOfStanding();
		}
		// Example: a count of 2 places enemies at enemyPoints 0 and 1; the calls with eCount 2 and
		// 3 do nothing.
		if( numberOfStandingEnemies > eCount){
			int nextEnemyType = 1;
			if(Application.loadedLevelName == "Dojo Endless"){
				nextEnemyType = levelController.GetNextEnemyDifficulty();
			} else {
				nextEnemyType = levelController.GetActualNextEnemyDificulty();
			}
			int j = 0;

			// Type 1 picks index 0 to 2, type 2 picks 3 to 5, type 3 picks 6 to 8, and type 4
			// picks 9 to 11. Any other value leaves j at 0.
			if(nextEnemyType == 1){
				j = Random.Range (0, 3);
			} else if(nextEnemyType == 2){
				j = Random.Range (3, 6);
			} else if(nextEnemyType == 3){
				j = Random.Range (6, 9);
			} else if(nextEnemyType == 4){
				j = Random.Range (9, 12);
			}

			GameObject enemy = Instantiate (myStandingEnemies[j]) as GameObject;
			enemy.transform.position = enemyPoints[eCount].gameObject.transform.position;
			enemy.transform.parent = gameObject.transform;
			toDestroy.Add(enemy); 
		}
	}
	
	public void Kill(){
		// Placed obstacles and enemies are children of this object, so they are destroyed with it.
		Destroy (gameObject);
	}
}
