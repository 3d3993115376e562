/*
 * Shows the player's score as a row of digit objects and spawns floating +N popups when points are
 * earned. Five separate tallies are summed into the shown total, and every change calls
 * UpdateScore, which destroys the old digits and builds new ones. At level end, EndLevel credits
 * up to five lives one by one through Update and ShowLife, 10 points each, while EndLevelFast
 * credits all lives at once. A shared flag lets only the first of those two calls run.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class ScoreDisplay : MonoBehaviour 
{
	public Material[] numbers;
	
	public Material[] goldNumbers;
		
	public Material plus;
	
	public GameObject numberObject;
	
	public GameObject floatingGameObject;
		
	public AudioClip lifeClip;
	
	public float lifeCreditDelay;
	
	/// <summary>
	/// Digit objects of the current display, removed by ClearList before each redraw.
	/// </summary>
	private List<GameObject> myNumbers;
	
	private int enemyKillScore;
	
	private int moduleScore;
	
	private int livesScore;
	
	private int coinScore;
	
	private int distanceScore;
	
	private bool endLevel;
	
	private float nextShowEnd;
	
	private int nextLife;
	
	private int maxLife;
	
	void Start () 
	{
		myNumbers = new List<GameObject>();
		UpdateScore();
	}
	
	void Update ()
	{
		if(endLevel && Time.time > nextShowEnd)
		{
			ShowLife();
		}
	}
	
	/// <summary>
	/// Digits are split least significant first and laid out leftward 0.7 apart, with a plus sign
	/// after the last. Example: 25 gives [5, 2], so 5 sits at 0, 2 at -0.7 and plus at -1.4,
	/// reading +25. Zero or negative values show nothing.
	/// </summary>
	void Display(int value)
	{
		if(value < 0) return;
		
		GameObject go = Instantiate(floatingGameObject,transform.position + new Vector3(0,-1,0), Quaternion.identity) as GameObject;
		go.transform.parent = transform.parent;
		
		List<int> ones = new List<int>();
		
		while(value != 0)
		{
			ones.Add(value % 10);
			value /= 10;
		}
		
		if(ones.Count == 0) return;
		
		for(int i = 0; i < ones.Count+1; i++)
		{
			GameObject child = Instantiate(numberObject) as GameObject;
			child.transform.parent = go.transform;	
			child.transform.localPosition = -new Vector3(0.7f,0,0)*i;
			
			if(i == ones.Count)
			{
				if(plus !=null)
				{
					child.renderer.material = plus;
				}
			}
			else if(i < ones.Count)
			{
				child.renderer.material = goldNumbers[ones[i]];
			}
		}
	}

	public void NewKillScore(int killScore)
	{
		// Only the increase since the last reported total pops up.
		Display(killScore - enemyKillScore);
		enemyKillScore = killScore;
		UpdateScore();
	}
	
	public void PassModule()
	{
	}
	
	public void EndLevel()
	{
		if(triggeredEnd)
		{
			return;	
		}
		else
			triggeredEnd = true;
		
		// At most five lives are credited; with none, no credits run.
		maxLife = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>().Lives;
		if(maxLife > 5)
		{
			maxLife = 5;
		}
		endLevel = maxLife > 0;
		nextShowEnd = Time.time + lifeCreditDelay;
		nextLife = 0;
	}
	
	private bool triggeredEnd = false;
	
	public GameObject endLifeParticle;
	
	public void EndLevelFast()
	{
		if(triggeredEnd)
		{
			return;	
		}
		else
			triggeredEnd = true;
		
		// Credits every life at 10 points at once, without the five-life cap.
		livesScore = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>().Lives*10;
		UpdateScore();
	}
	
	public void NewCoin()
	{
		coinScore++;
		Display(1);
		UpdateScore();
	}
	
	public void NewDistanceScore(int newScore)
	{
		distanceScore = newScore;
		
		UpdateScore();
	}
	
	/// <summary>
	/// Adds 10 points and shows a +10 popup 2.65 further right per life, with optional particle and
	/// sound. It schedules the next life one second later until maxLife is reached.
	/// </summary>
	private void ShowLife()
	{
		livesScore+=10;
		
		List<int> ones = new List<int>();
		
		ones.Add(0);
		ones.Add(1);
		
		GameObject go = Instantiate(floatingGameObject) as GameObject;
		go.transform.parent = transform.parent;
		
		go.transform.localPosition = new Vector3(-14.75f, 6.310265f, 1.189713f) + new Vector3(2.65f, 0f, 0f)*nextLife;
		
		if(endLifeParticle != null)
		{
			Instantiate(endLifeParticle, go.transform.position, Quaternion.identity);
		}
		
		if(lifeClip != null && GameObject.Find("Main Camera") != null && GameObject.Find("Settings").GetComponent<Settings>().soundsPlay == true)
		{
			go.AddComponent<AudioSource>();
			go.audio.clip = lifeClip;
			go.audio.Play();
		}
		
		for(int i = 0; i < ones.Count+1; i++)
		{
			GameObject child = Instantiate(numberObject) as GameObject;
			child.transform.parent = go.transform;	
			child.transform.localPosition = -new Vector3(0.7f,0,0)*i;
			
			if(i == ones.Count)
			{
				if(plus != null)
				{
					child.renderer.material = plus;
				}
			}
			else
			{
				child.renderer.material = goldNumbers[ones[i]];
			}
		}
		
		UpdateScore();
		
		nextLife++;
		
		if(nextLife < maxLife)
		{
			nextShowEnd = Time.time + 1f;
		}
		else
			endLevel = false;
	}
	
	public int GetScore()
	{
		return enemyKillScore + moduleScore + livesScore + coinScore + distanceScore;
	}
	
	private void UpdateScore()
	{
		ClearList();
		List<int> ones = new List<int>();
		int value = enemyKillScore + moduleScore + livesScore + coinScore + distanceScore;

		while(value != 0)
		{
			ones.Add(value % 10);
			value /= 10;
		}
		
		// An empty digit list becomes a single 0.
		if(ones.Count == 0) 
			ones.Add(0);
		
		for(int i = 0; i < ones.Count; i++)
		{
			GameObject child = Instantiate(numberObject) as GameObject;
			child.transform.parent = transform;	
			child.transform.localPosition = -new Vector3(0.7f,0,0)*i;
			child.transform.localScale = new Vector3(1,1,1);
			
			child.renderer.material = numbers[ones[i]];
			myNumbers.Add(child);
		}
	}
	
	private void ClearList()
	{
		while(myNumbers.Count > 0)
		{
			Destroy(myNumbers[0]);
			myNumbers.RemoveAt(0);    
		}
	}
}
