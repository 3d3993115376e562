/*
 * Holds the chosen world scene name and level, logs a level-load event to Flurry with a flat level
 * index, then loads that scene; ShowPreNumbers redraws the three pre-game number objects.
 */
using UnityEngine;

public class PreGame : MonoBehaviour
{
	public string worldToPlay;
	public int levelToPlay;
	public GameObject expEarned;
	public GameObject maxExp;
	public GameObject highScore;

	public void PlayLevel()
	{
		// Each world adds an offset to levelToPlay; for example "2_dojo modules" with level 3
		// gives 6 + 3 = 9, and an unlisted name keeps offset 0.
		int arrayPosition = 0;
		
		if (worldToPlay == "1_bamboo modules"  || worldToPlay == "Boss1Scene")
		{
			arrayPosition = 0;
		}
		if (worldToPlay == "2_dojo modules")
		{
			arrayPosition = 6;
		}
		if (worldToPlay == "3_midnight modules" || worldToPlay == "Boss2Scene")
		{
			arrayPosition =  11;
		}
		if (worldToPlay == "4_cave modules")
		{
			arrayPosition = 17;
		}
		if (worldToPlay == "5_volcano modules")
		{
			arrayPosition = 22;
		}
		
		// The tutorial and "Dojo Endless" checks come after this addition, so they replace the sum
		// with 0 or 100.
		arrayPosition = arrayPosition + levelToPlay;
		
		if (worldToPlay == "1_bamboo tutorial")
		{
			arrayPosition = 0;
		}

		if(worldToPlay == "Dojo Endless")
		{
			arrayPosition = 100;
		}
		
		
		
		//  used for setting up the flurry logging.  NOTE: Do not segment into different worlds.  Each level
		//  will be given a number from 0-31 based on size of levels.

		System.Collections.Generic.Dictionary<string,string> flurryParams = new System.Collections.Generic.Dictionary<string,string>();
		flurryParams.Add("World", worldToPlay);
		flurryParams.Add("Level", arrayPosition.ToString ());
		FlurryAndroid.logEvent("LevelLoaded", flurryParams);


		Application.LoadLevel(worldToPlay);
	}
	
	public void ChoseWorld(string newWorld, int newLevel)
	{
		worldToPlay = newWorld;
		levelToPlay = newLevel;
	}

	public void ShowPreNumbers()
	{
		expEarned.GetComponent<PreGameNumbers>().ShowNumbers();
		maxExp.GetComponent<PreGameNumbers>().ShowNumbers();
		highScore.GetComponent<PreGameNumbers>().ShowNumbers();
	}
}
