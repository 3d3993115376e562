/*
 * Holds tuning for five levels and answers queries for whichever level the shared Settings object
 * reports in currentLevel. Start finds Settings, then pushes the current level's module count and
 * standing-enemy count into Settings and into every object tagged Module. Most getters look
 * Settings up themselves if it is still null, but UpdateModuleCount and
 * GetActualNextEnemyDificulty do not. Enemy tiers come either from a weighted random draw or from
 * finite per-tier counters, which fall back to that draw when they run out. UpgradeDificulty
 * changes only the level 1 values, which the endless paths also read.
 */
using UnityEngine;
using System;

public class LevelController : MonoBehaviour {
	
	#region Level1
	/// <summary>
	/// Level 1 tuning. The obstacle shares default to a sum of 1 (0.33 + 0.33 + 0.34), and
	/// UpgradeDificulty moves share between them without changing that sum beyond float rounding.
	/// </summary>
	public int l1ModuleCount = 12;
	
	public int l1ObstaclesPerModule = 4;
	public float l1EasyObstaclePercentage = 0.33f;
	public float l1MediumObstaclePercentage = 0.33f;
	public float l1HardObstaclePercentage = 0.34f;
	
	public int l1StandingEnemiesPerModule = 4;
	/// <summary>
	/// Weights for enemy tiers 1 to 4, which GetNextEnemyDifficulty reads as running sums; the
	/// default 1, 0, 0, 0 always yields tier 1.
	/// </summary>
	public float l1StandingEnemiesLevel1 = 1;
	public float l1StandingEnemiesLevel2 = 0;
	public float l1StandingEnemiesLevel3 = 0;
	public float l1StandingEnemiesLevel4 = 0;
	
	/// <summary>
	/// Finite per-tier stock that GetActualNextEnemyDificulty spends one unit at a time; while all
	/// four are 0, it always falls back to the weighted draw.
	/// </summary>
	public int actualL1StandingEnemiesL1 = 0;
	public int actualL1StandingEnemiesL2 = 0;
	public int actualL1StandingEnemiesL3 = 0;
	public int actualL1StandingEnemiesL4 = 0;
	#endregion
	
	#region Level2
	public int l2ModuleCount = 12;
	
	public int l2ObstaclesPerModule = 4;
	public float l2EasyObstaclePercentage = 0.33f;
	public float l2MediumObstaclePercentage = 0.33f;
	public float l2HardObstaclePercentage = 0.34f;
	
	public int l2StandingEnemiesPerModule = 4;
	public float l2StandingEnemiesLevel1 = 1;
	/// <summary>
	/// With no initializer these start at 0, like the explicit zeros in the other levels.
	/// </summary>
	public float l2StandingEnemiesLevel2;
	public float l2StandingEnemiesLevel3;
	public float l2StandingEnemiesLevel4;
	
	public int actualL2StandingEnemiesL1 = 0;
	public int actualL2StandingEnemiesL2 = 0;
	public int actualL2StandingEnemiesL3 = 0;
	public int actualL2StandingEnemiesL4 = 0;
	#endregion
	
	#region Level3
	public int l3ModuleCount = 12;
	
	public int l3ObstaclesPerModule = 4;
	public float l3EasyObstaclePercentage = 0.33f;
	public float l3MediumObstaclePercentage = 0.33f;
	public float l3HardObstaclePercentage = 0.34f;
	
	public int l3StandingEnemiesPerModule = 4;
	public float l3StandingEnemiesLevel1 = 1;
	public float l3StandingEnemiesLevel2;
	public float l3StandingEnemiesLevel3;
	public float l3StandingEnemiesLevel4;
	
	public int actualL3StandingEnemiesL1 = 0;
	public int actualL3StandingEnemiesL2 = 0;
	public int actualL3StandingEnemiesL3 = 0;
	public int actualL3StandingEnemiesL4 = 0;
	#endregion
	
	#region Level4
	public int l4ModuleCount = 12;
	
	public int l4ObstaclesPerModule = 4;
	public float l4EasyObstaclePercentage = 0.33f;
	public float l4MediumObstaclePercentage = 0.33f;
	public float l4HardObstaclePercentage = 0.34f;
	
	public int l4StandingEnemiesPerModule = 4;
	public float l4StandingEnemiesLevel1 = 1;
	public float l4StandingEnemiesLevel2 = 0;
	public float l4StandingEnemiesLevel3 = 0;
	public float l4StandingEnemiesLevel4 = 0;
	
	public int actualL4StandingEnemiesL1 = 0;
	public int actualL4StandingEnemiesL2 = 0;
	public int actualL4StandingEnemiesL3 = 0;
	public int actualL4StandingEnemiesL4 = 0;
	#endregion
	
	#region Level5
	public int l5ModuleCount = 12;
	
	public int l5ObstaclesPerModule = 4;
	public float l5EasyObstaclePercentage = 0.33f;
	public float l5MediumObstaclePercentage = 0.33f;
	public float l5HardObstaclePercentage = 0.34f;
	
	public int l5StandingEnemiesPerModule = 4;
	public float l5StandingEnemiesLevel1 = 1;
	public float l5StandingEnemiesLevel2 = 0;
	public float l5StandingEnemiesLevel3 = 0;
	public float l5StandingEnemiesLevel4 = 0;
	
	public int actualL5StandingEnemiesL1 = 0;
	public int actualL5StandingEnemiesL2 = 0;
	public int actualL5StandingEnemiesL3 = 0;
	public int actualL5StandingEnemiesL4 = 0;
	#endregion
	
	/// <summary>
	/// levelSettings is shared by all methods here; moduleCount and numberOfMoving serve only
	/// GetNumberOfMoving and are never reset in this class.
	/// </summary>
	Settings levelSettings;
	int moduleCount;
	int numberOfMoving;
	// Use this for initialization
	void Start () {
		// If no Settings exists in the scene this is null, and UpdateModuleCount throws on its
		// first access.
		levelSettings = FindObjectOfType(typeof(Settings)) as Settings;  
		UpdateModuleCount();
	}
	
	/// <summary>
	/// Writes the current level's module count into Settings and sets Number_of_Standing on each
	/// object tagged Module that exists at call time; modules created later are not reached. A
	/// level outside 1 to 5 changes nothing.
	/// </summary>
	public void UpdateModuleCount()
	{
		if(levelSettings.currentLevel == 1)
		{
			levelSettings.modulesToComplete = l1ModuleCount;
			GameObject[] modules = GameObject.FindGameObjectsWithTag("Module");
			foreach(GameObject module in modules)
			{
				module.GetComponent<ModuleClass>().Number_of_Standing = l1StandingEnemiesPerModule;
			}
		}
		if(levelSettings.currentLevel == 2)
		{
			levelSettings.modulesToComplete = l2ModuleCount;
			GameObject[] modules = GameObject.FindGameObjectsWithTag("Module");
			foreach(GameObject module in modules)
			{
				module.GetComponent<ModuleClass>().Number_of_Standing = l2StandingEnemiesPerModule;
			}
		}
		if(levelSettings.currentLevel == 3)
		{
			levelSettings.modulesToComplete = l3ModuleCount;
			GameObject[] modules = GameObject.FindGameObjectsWithTag("Module");
			foreach(GameObject module in modules)
			{
				module.GetComponent<ModuleClass>().Number_of_Standing = l3StandingEnemiesPerModule;
			}
		}
		if(levelSettings.currentLevel == 4)
		{
			levelSettings.modulesToComplete = l4ModuleCount;
			GameObject[] modules = GameObject.FindGameObjectsWithTag("Module");
			foreach(GameObject module in modules)
			{
				module.GetComponent<ModuleClass>().Number_of_Standing = l4StandingEnemiesPerModule;
			}
		}
		if(levelSettings.currentLevel == 5)
		{
			levelSettings.modulesToComplete = l5ModuleCount;
			GameObject[] modules = GameObject.FindGameObjectsWithTag("Module");
			foreach(GameObject module in modules)
			{
				module.GetComponent<ModuleClass>().Number_of_Standing = l5StandingEnemiesPerModule;
			}
		}
	}
	
	/// <summary>
	/// Levels 1 to 4 are matched explicitly, and any other value, including 0 or 6, falls through
	/// to the level 5 field; the other per-level getters follow the same pattern.
	/// </summary>
	public float GetCurrentEasyPercentage()
	{
		if(levelSettings == null) // This was necessary for the editor
		{
			levelSettings = FindObjectOfType(typeof(Settings)) as Settings;  
		}
		if(levelSettings.currentLevel == 1)
		{
			return l1EasyObstaclePercentage;
		}
		if(levelSettings.currentLevel == 2)
		{
			return l2EasyObstaclePercentage;
		}
		if(levelSettings.currentLevel == 3)
		{
			return l3EasyObstaclePercentage;
		}
		if(levelSettings.currentLevel == 4)
		{
			return l4EasyObstaclePercentage;
		}
		return l5EasyObstaclePercentage;
	}
	
	public float GetCurrentMediumPercentage()
	{
		if(levelSettings == null)
		{
			levelSettings = FindObjectOfType(typeof(Settings)) as Settings;  
		}
		if(levelSettings.currentLevel == 1)
		{
			return l1MediumObstaclePercentage;
		}
		if(levelSettings.currentLevel == 2)
		{
			return l2MediumObstaclePercentage;
		}
		if(levelSettings.currentLevel == 3)
		{
			return l3MediumObstaclePercentage;
		}
		if(levelSettings.currentLevel == 4)
		{
			return l4MediumObstaclePercentage;
		}
		return l5MediumObstaclePercentage;
	}
	
	public float GetCurrentHardPercentage()
	{
		if(levelSettings == null)
		{
			levelSettings = FindObjectOfType(typeof(Settings)) as Settings;  
		}
		if(levelSettings.currentLevel == 1)
		{
			return l1HardObstaclePercentage;
		}
		if(levelSettings.currentLevel == 2)
		{
			return l2HardObstaclePercentage;
		}
		if(levelSettings.currentLevel == 3)
		{
			return l3HardObstaclePercentage;
		}
		if(levelSettings.currentLevel == 4)
		{
			return l4HardObstaclePercentage;
		}
		return l5HardObstaclePercentage;
	}
	
	public int GetCurrentObstaclePerModule()
	{
		if(levelSettings == null)
		{
			levelSettings = FindObjectOfType(typeof(Settings)) as Settings;  
		}
		if(levelSettings.currentLevel == 1)
		{
			return l1ObstaclesPerModule;
		}
		if(levelSettings.currentLevel == 2)
		{
			return l2ObstaclesPerModule;
		}
		if(levelSettings.currentLevel == 3)
		{
			return l3ObstaclesPerModule;
		}
		if(levelSettings.currentLevel == 4)
		{
			return l4ObstaclesPerModule;
		}
		return l5ObstaclesPerModule;
	}
	
	/// <summary>
	/// Only reports the count; unlike UpdateModuleCount, it writes nothing to Settings.
	/// </summary>
	public int GetCurrentModulesToComplete()
	{
		if(levelSettings == null) // This was necessary for the editor
		{
			levelSettings = FindObjectOfType(typeof(Settings)) as Settings;  
		}
		if(levelSettings.currentLevel == 1)
		{
			return l1ModuleCount;
		}
		if(levelSettings.currentLevel == 2)
		{
			return l2ModuleCount;
		}
		if(levelSettings.currentLevel == 3)
		{
			return l3ModuleCount;
		}
		if(levelSettings.currentLevel == 4)
		{
			return l4ModuleCount;
		}
		return l5ModuleCount;
	}
	
	/// <summary>
	/// Ignores currentLevel and returns the level 1 value.
	/// </summary>
	public int GetNumberOfStandingEndless()
	{
		return l1StandingEnemiesPerModule;
	}
	
	public int GetNumberOfStanding()
	{
		if(levelSettings == null) // This was necessary for the editor
		{
			levelSettings = FindObjectOfType(typeof(Settings)) as Settings;  
		}
		if(levelSettings.currentLevel == 1)
		{
			return l1StandingEnemiesPerModule;
		}
		if(levelSettings.currentLevel == 2)
		{
			return l2StandingEnemiesPerModule;
		}
		if(levelSettings.currentLevel == 3)
		{
			return l3StandingEnemiesPerModule;
		}
		if(levelSettings.currentLevel == 4)
		{
			return l4StandingEnemiesPerModule;
		}
		return l5StandingEnemiesPerModule;
	}
	
	/// <summary>
	/// Counts one module per call and raises the moving count on the 4th, 8th and 12th call, capped
	/// at 3: calls 1 to 3 return 0, calls 4 to 7 return 1, calls 8 to 11 return 2, and later calls
	/// return 3.
	/// </summary>
	public int GetNumberOfMoving()
	{
		moduleCount++;
		if(numberOfMoving < 3)
		{
			if(moduleCount == 4 || moduleCount == 8 || moduleCount == 12)
			{
				numberOfMoving++;
			}
		}
		return numberOfMoving;
	}
	
	/// <summary>
	/// Changes only level 1 values, which DojoEndless and GetNumberOfStandingEndless also read.
	/// </summary>
	public void UpgradeDificulty()
	{
		// 5% From Level1 to Level2
		float tempPercentage = l1EasyObstaclePercentage* 0.05f;
		// 5% of easy moves to medium, then 5% of the new medium moves to hard. From the defaults,
		// 0.0165 moves first, leaving easy 0.3135 and medium 0.3465; then 0.017325 moves, giving
		// medium 0.329175 and hard 0.357325.
		l1EasyObstaclePercentage -= tempPercentage;
		l1MediumObstaclePercentage += tempPercentage;
		
		tempPercentage = l1MediumObstaclePercentage * 0.05f;
		l1MediumObstaclePercentage -= tempPercentage;
		l1HardObstaclePercentage += tempPercentage;
		
		// Raises the lower of standing enemies and obstacles per module by one, each capped at 4.
		// On a tie below 4, obstacles rise first, so 3 and 3 becomes obstacles 4 and then standing
		// 4 on the next call. The defaults of 4 and 4 stay unchanged.
		if(l1StandingEnemiesPerModule < 4 && l1StandingEnemiesPerModule < l1ObstaclesPerModule)
		{
			l1StandingEnemiesPerModule++;	
		}
		else if(l1StandingEnemiesPerModule < 4 && l1ObstaclesPerModule < l1StandingEnemiesPerModule)
		{
			l1ObstaclesPerModule++;
		}
		else if(l1ObstaclesPerModule < 4)
		{
			l1ObstaclesPerModule++;
		}
		
		// Upgrade Standing Enemies Difficulty
		tempPercentage = l1StandingEnemiesLevel1*0.05f;
		// The same cascade runs over the tier weights: 1, 0, 0, 0 becomes 0.95, 0.0475, 0.002375,
		// 0.000125, which still sums to 1.
		l1StandingEnemiesLevel1 -= tempPercentage;
		l1StandingEnemiesLevel2 += tempPercentage;
		
		tempPercentage = l1StandingEnemiesLevel2 * 0.05f;
		l1StandingEnemiesLevel2 -= tempPercentage;
		l1StandingEnemiesLevel3 += tempPercentage;
		
		tempPercentage = l1StandingEnemiesLevel3 * 0.05f;
		l1StandingEnemiesLevel3 -= tempPercentage;
		l1StandingEnemiesLevel4 += tempPercentage;
	}
	
	/// <summary>
	/// Compares one random value against the running sums of the first three weights, and anything
	/// beyond them returns 4. The fourth weight is therefore never read, and any shortfall below 1
	/// goes to tier 4. After one upgrade, a draw of 0.97 exceeds 0.95 but not 0.9975, so it returns
	/// 2.
	/// </summary>
	public int GetNextEnemyDifficulty()
	{
		if(levelSettings == null) // This was necessary for the editor
		{
			levelSettings = FindObjectOfType(typeof(Settings)) as Settings;
		}
		
		float temp = UnityEngine.Random.value;
		// The DojoEndless scene uses the level 1 weights whatever currentLevel holds.
		if(levelSettings.currentLevel == 1 || Application.loadedLevelName == "DojoEndless")
		{
			if(temp <= l1StandingEnemiesLevel1)
			{
				return 1;
			}
			else if(temp > l1StandingEnemiesLevel1 && temp <= l1StandingEnemiesLevel1+l1StandingEnemiesLevel2)
			{
				return 2;
			}
			else if(temp > l1StandingEnemiesLevel1+l1StandingEnemiesLevel2 && temp <= l1StandingEnemiesLevel1+l1StandingEnemiesLevel2+l1StandingEnemiesLevel3)
			{
				return 3;
			}
			return 4;
		}
		else if(levelSettings.currentLevel == 2)
		{
			if(temp <= l2StandingEnemiesLevel1)
			{
				return 1;
			}
			else if(temp > l2StandingEnemiesLevel1 && temp <= l2StandingEnemiesLevel1+l2StandingEnemiesLevel2)
			{
				return 2;
			}
			else if(temp > l2StandingEnemiesLevel1+l2StandingEnemiesLevel2 && temp <= l2StandingEnemiesLevel1+l2StandingEnemiesLevel2+l2StandingEnemiesLevel3)
			{
				return 3;
			}
			return 4;
		}
		else if(levelSettings.currentLevel == 3)
		{
			if(temp <= l3StandingEnemiesLevel1)
			{
				return 1;
			}
			else if(temp > l3StandingEnemiesLevel1 && temp <= l3StandingEnemiesLevel1+l3StandingEnemiesLevel2)
			{
				return 2;
			}
			else if(temp > l3StandingEnemiesLevel1+l3StandingEnemiesLevel2 && temp <= l3StandingEnemiesLevel1+l3StandingEnemiesLevel2+l3StandingEnemiesLevel3)
			{
				return 3;
			}
			return 4;
		}
		else if(levelSettings.currentLevel == 4)
		{
			// Level 4 uses < where the other levels use <=, so a draw exactly on a threshold goes
			// to the next tier; with weights 1, 0, 0, a draw of exactly 1 returns 4.
			if(temp < l4StandingEnemiesLevel1)
			{
				return 1;
			}
			else if(temp >= l4StandingEnemiesLevel1 && temp < l4StandingEnemiesLevel1+l4StandingEnemiesLevel2)
			{
				return 2;
			}
			else if(temp >= l4StandingEnemiesLevel1+l4StandingEnemiesLevel2 && temp < l4StandingEnemiesLevel1+l4StandingEnemiesLevel2+l4StandingEnemiesLevel3)
			{
				return 3;
			}
			return 4;
		}
		
		// Every level not matched above, not just level 5, uses these weights.
		if(temp <= l5StandingEnemiesLevel1)
		{
			return 1;
		}
		else if(temp > l5StandingEnemiesLevel1 && temp <= l5StandingEnemiesLevel1+l5StandingEnemiesLevel2)
		{
			return 2;
		}
		else if(temp > l5StandingEnemiesLevel1+l5StandingEnemiesLevel2 && temp <= l5StandingEnemiesLevel1+l5StandingEnemiesLevel2+l5StandingEnemiesLevel3)
		{
			return 3;
		}
		return 4;
		
	}
	
	/// <summary>
	/// Starts at a random tier, scans upward to 4 and then wraps to 1, returning the first tier
	/// whose counter is positive after taking one from it. For example, starting at 3 with only
	/// tier 1 at 2, the first pass fails on 3 and 4, and the second returns 1 and leaves that
	/// counter at 1.
	/// </summary>
	public int GetActualNextEnemyDificulty()
	{
		// The int overload of Random.Range excludes its upper bound, giving 1 to 4.
		int temp = UnityEngine.Random.Range(1,5); // 1-4
		int tries = 0;
		
		while(true)
		{
			tries++;
			// Two passes already cover every tier, so a sixth pass means the level's counters are
			// all 0 or below, or the level is outside 1 to 5; the weighted draw then decides.
			if(tries>5)
			{
				return GetNextEnemyDifficulty();
			}			
			// levelSettings is not looked up here, so Start or a getter must already have set it.
			if(levelSettings.currentLevel == 1)
			{
				if(temp == 1)
				{
					if(actualL1StandingEnemiesL1 > 0)
					{
						actualL1StandingEnemiesL1--;
						return temp;
					}
					else
					{
						temp++;
					}
				}
				if(temp == 2)
				{
					if(actualL1StandingEnemiesL2 > 0)
					{
						actualL1StandingEnemiesL2--;
						return temp;
					}
					else 
					{
						temp++;
					}
				}
				if(temp == 3)
				{
					if(actualL1StandingEnemiesL3 > 0)
					{
						actualL1StandingEnemiesL3--;
						return temp;
					}
					else 
					{
						temp++;
					}
				}
				if(temp == 4)
				{
					if(actualL1StandingEnemiesL4 > 0)
					{
						actualL1StandingEnemiesL4--;
						return temp;
					}
					else 
					{
						// Wrapping ends this pass; the next iteration rescans from tier 1.
						temp = 1;
					}
				}
			}
			else if(levelSettings.currentLevel == 2)
			{
				if(temp == 1)
				{
					if(actualL2StandingEnemiesL1 > 0)
					{
						actualL2StandingEnemiesL1--;
						return temp;
					}
					else
					{
						temp++;
					}
				}
				if(temp == 2)
				{
					if(actualL2StandingEnemiesL2 > 0)
					{
						actualL2StandingEnemiesL2--;
						return temp;
					}
					else 
					{
						temp++;
					}
				}
				if(temp == 3)
				{
					if(actualL2StandingEnemiesL3 > 0)
					{
						actualL2StandingEnemiesL3--;
						return temp;
					}
					else 
					{
						temp++;
					}
				}
				if(temp == 4)
				{
					if(actualL2StandingEnemiesL4 > 0)
					{
						actualL2StandingEnemiesL4--;
						return temp;
					}
					else 
					{
						temp = 1;
					}
				}
			}
			else if(levelSettings.currentLevel == 3)
			{
				if(temp == 1)
				{
					if(actualL3StandingEnemiesL1 > 0)
					{
						actualL3StandingEnemiesL1--;
						return temp;
					}
					else
					{
						temp++;
					}
				}
				if(temp == 2)
				{
					if(actualL3StandingEnemiesL2 > 0)
					{
						actualL3StandingEnemiesL2--;
						return temp;
					}
					else 
					{
						temp++;
					}
				}
				if(temp == 3)
				{
					if(actualL3StandingEnemiesL3 > 0)
					{
						actualL3StandingEnemiesL3--;
						return temp;
					}
					else 
					{
						temp++;
					}
				}
				if(temp == 4)
				{
					if(actualL3StandingEnemiesL4 > 0)
					{
						actualL3StandingEnemiesL4--;
						return temp;
					}
					else 
					{
						temp = 1;
					}
				}
			}
			// This uses plain if rather than else if, but currentLevel can match only one branch,
			// so the flow is unchanged.
			if(levelSettings.currentLevel == 4)
			{
				if(temp == 1)
				{
					if(actualL4StandingEnemiesL1 > 0)
					{
						actualL4StandingEnemiesL1--;
						return temp;
					}
					else
					{
						temp++;
					}
				}
				if(temp == 2)
				{
					if(actualL4StandingEnemiesL2 > 0)
					{
						actualL4StandingEnemiesL2--;
						return temp;
					}
					else 
					{
						temp++;
					}
				}
				if(temp == 3)
				{
					if(actualL4StandingEnemiesL3 > 0)
					{
						actualL4StandingEnemiesL3--;
						return temp;
					}
					else 
					{
						temp++;
					}
				}
				if(temp == 4)
				{
					if(actualL4StandingEnemiesL4 > 0)
					{
						actualL4StandingEnemiesL4--;
						return temp;
					}
					else 
					{
						temp = 1;
					}
				}
			}
			if(levelSettings.currentLevel == 5)
			{
				if(temp == 1)
				{
					if(actualL5StandingEnemiesL1 > 0)
					{
						actualL5StandingEnemiesL1--;
						return temp;
					}
					else
					{
						temp++;
					}
				}
				if(temp == 2)
				{
					if(actualL5StandingEnemiesL2 > 0)
					{
						actualL5StandingEnemiesL2--;
						return temp;
					}
					else 
					{
						temp++;
					}
				}
				if(temp == 3)
				{
					if(actualL5StandingEnemiesL3 > 0)
					{
						actualL5StandingEnemiesL3--;
						return temp;
					}
					else 
					{
						temp++;
					}
				}
				if(temp == 4)
				{
					if(actualL5StandingEnemiesL4 > 0)
					{
						actualL5StandingEnemiesL4--;
						return temp;
					}
					else 
					{
						// Same wrap as the other levels; the tries limit stops the loop when
						// nothing is left.
						temp = 1;
					}
				}
			}
		}
		
	}
}
