using UnityEngine;
using System.Collections.Generic;

public class LevelPrize : MonoBehaviour {
	
	
	public Settings levelSettings;
	public Material[] numbers;
	
	public int[] world1Prize;
	public int[] world2Prize;
	public int[] world3Prize;
	public int[] world4Prize;
	public int[] world5Prize;
	
	public GameObject numberObject;
	
	List<GameObject> myNumbers;
	
	// Use this for initialization
	void Start () 
	{
		levelSettings = FindObjectOfType(typeof(Settings)) as Settings;  
		myNumbers = new List<GameObject>();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	/// <summary>
	/// Clears old digit sprites, then builds one per digit of the level's experience.
	/// </summary>
	public void ShowPrize()
	{
		ClearPrize();
		int total = GetLevelExp();
		
		List<int> digits = new List<int>();
		// Digits are collected least-significant first. For 125, the list is 5, 2, 1, so index 0
		// ("5") is placed at x 0 and later digits sit further along -x, to its left. A total of 0
		// produces no digits, and a negative total would give negative indices into numbers.
		while(total!=0)
		{
			digits.Add(total%10);
			total /= 10;
		}
		for(int i=0;i<digits.Count;i++)
		{
			GameObject temp = Instantiate(numberObject) as GameObject;
			temp.transform.parent = transform;
			temp.transform.localPosition = -new Vector3(0.03f,0,0) * i;
			temp.transform.localScale = new Vector3(0.05f,0.05f,0.05f);
			// numbers must hold ten materials, one for each digit 0 to 9.
			temp.renderer.material = numbers[digits[i]];
			myNumbers.Add(temp);
		}
	}
	
	public void ClearPrize()
	{		
		while(myNumbers.Count > 0)
		{
			Destroy(myNumbers[0]);
			myNumbers.RemoveAt(0);
		}
	}
	
	/// <summary>
	/// Picks the prize array for the current world and indexes it by currentLevel - 1, so level 1
	/// reads element 0; each array needs one entry per level. Worlds outside 1 to 5 give 0.
	/// </summary>
	public int GetLevelExp()
	{
		if(levelSettings.currentEnv == 1)
		{
			return world1Prize[levelSettings.currentLevel - 1];
		}
		if(levelSettings.currentEnv == 2)
		{
			return world2Prize[levelSettings.currentLevel - 1];
		}
		if(levelSettings.currentEnv == 3)
		{
			return world3Prize[levelSettings.currentLevel - 1];
		}
		if(levelSettings.currentEnv == 4)
		{
			return world4Prize[levelSettings.currentLevel - 1];
		}
		if(levelSettings.currentEnv == 5)
		{
			return world5Prize[levelSettings.currentLevel - 1];
		}

		return 0;
	}
}
