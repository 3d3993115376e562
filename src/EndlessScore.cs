/*
 * Shows an integer as a row of digit objects, each a copy of numberObject given the matching
 * material from numbers; the previous row is destroyed first.
 */
using UnityEngine;
using System.Collections.Generic;

public class EndlessScore : MonoBehaviour {
	
	public Material[] numbers;
	public GameObject numberObject;
	private List<GameObject> myNumbers;

	// Use this for initialization
	void Start () {
		myNumbers = new List<GameObject>();
	}

	public void ShowScore(int newScore)
	{
		ClearList();

		//break score into individual digits
		List<int> currScore = new List<int>();
		int tempScore = newScore;

		// Digits come out lowest first and are placed at x = -i, so 305 gives 5 at 0, 0 at -1 and
		// 3 at -2, reading left to right. A score of 0 gives a single 0 digit.
		while(tempScore != 0)
		{
			currScore.Add(tempScore % 10);
			tempScore = tempScore/10;
		}

		if(currScore.Count == 0)
			currScore.Add(0);

		for(int i = 0; i < currScore.Count; i ++)
		{
			GameObject newNum = Instantiate(numberObject) as GameObject;
			newNum.transform.parent = transform;
			newNum.transform.localPosition = new Vector3(-1, 0, 0) * i;
			newNum.renderer.material = numbers[currScore[i]];
			myNumbers.Add(newNum);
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
