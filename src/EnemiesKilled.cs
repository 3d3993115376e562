using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Counts kills in the level, feeds their experience to the score display and draws the kill
/// percentage.
/// </summary>
public class EnemiesKilled : MonoBehaviour
{
	//  Sets up the enemies killed object.  This will detect the kills and change the kill count.  It handles the rendering
	//  of the updated kill count.

	//  sets up a exp multilpier for the post game screen.  then setup the numbers and prefab number objects
	//  create variables for the kill count and an enemy location (indicating enemy kills)
	public int expMultiplier;
	public Material[] numbers;
	public GameObject numberObject;
	private int killCount;
	private List<GameObject> myNumbers;

	private DatabaseUsage Database;

	private int[] enemiesKilled;
	private ScoreDisplay scoreDisplay;


	// Use this for initialization
	void Start ()
	{
		myNumbers = new List<GameObject>();
		Database = GameObject.Find("DatabaseAccess").GetComponent <DatabaseUsage>();
		enemiesKilled = new int[4];
		enemiesKilled [0] = 0;
		enemiesKilled [1] = 0;
		enemiesKilled [2] = 0;
		enemiesKilled [3] = 0;
	}


	/// <summary>
	/// enemyLevel indexes a four-slot array, so it must be 0 to 3.
	/// </summary>
	public void NewKill(int enemyLevel)
	{
		killCount++;
		enemiesKilled [enemyLevel]++;

		if(scoreDisplay == null)
		{
			scoreDisplay = GameObject.Find("ScoreDisplay").GetComponent<ScoreDisplay>();
		}

		// The full kill experience so far is passed on every kill, not just the experience from
		// this kill.
		scoreDisplay.NewKillScore (GetKillExp());
	}

	//  Used to show the percentage of enemies killed.  Finds the number to show, then creates a temporary List to hold
	//  the number and reuses a prefab to show it.

	public void ShowKillCount()
	{
		ClearList();

		List <int> numbersToDisplay = new List<int>();


		int decipherNumber = killCount;

		// Integer percentage truncates: 7 kills of 9 gives 700 / 9 = 77. A maximum of 0 would
		// divide by zero.
		decipherNumber = decipherNumber * 100 / Database.GetMaxEnemies();

		//Last boss battle, always 100% of enemies killed.
		if( Application.loadedLevelName == "Boss1Scene" || Application.loadedLevelName == "Boss2Scene")
		{
			decipherNumber = 100;
		}

		while (decipherNumber != 0)
		{
			numbersToDisplay.Add (decipherNumber % 10);
			decipherNumber = decipherNumber / 10;
		}

		if(numbersToDisplay.Count == 0)
		{
			numbersToDisplay.Add(0);
		}

		for (int x = 0 ; x < numbersToDisplay.Count; x++)
		{
			GameObject cloneOne = Instantiate(numberObject) as GameObject;
			cloneOne.transform.parent = this.transform;
			cloneOne.transform.localPosition = new Vector3(0, 0, 0) - new Vector3(0.05f, 0, 0) * x;
			cloneOne.transform.localScale = new Vector3(0.07f, 0.12f, 0.05f);
			
			cloneOne.renderer.material = numbers[numbersToDisplay[x]];
			
			myNumbers.Add(cloneOne);
		}

		// Showing the count also resets it, so a second call would show 0.
		ClearValues();
	}
	
	//  This is used to clear out the existing ui numbers
	private void ClearList()
	{
		while (myNumbers.Count > 0)
		{
			Destroy(myNumbers[0]);
			myNumbers.RemoveAt(0);
		}
	}

	//  This resets the enemy count, and the objects enemy list
	public void ClearValues()
	{
		killCount = 0;
		enemiesKilled = new int[4];
		enemiesKilled [0] = 0;
		enemiesKilled [1] = 0;
		enemiesKilled [2] = 0;
		enemiesKilled [3] = 0;
	}


	public int GetKillCount()
	{
		// Boss scenes always report one kill, whatever was counted.
		if (Application.loadedLevelName == "Boss1Scene" || Application.loadedLevelName == "Boss2Scene")
		{
			killCount = 1;
		}
		return killCount;
	}

	public int GetKillExp()
	{
		// Experience grows with enemy level: level 0 gives 2 each, level 3 gives 5 each; 2 kills
		// at 0 and 1 at 3 give 9.
		return enemiesKilled [0] * 2 + enemiesKilled [1] * 3 + enemiesKilled [2] * 4 + enemiesKilled [3] * 5;
	}
}
