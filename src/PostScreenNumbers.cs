using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Draws the stage's credits earned, or the tutorial reward, as digit tiles.
/// </summary>
public class PostScreenNumbers : MonoBehaviour
{
	//  used to setup the post game numbers.  sets up the material array which holds the materials for the
	//  alphabet.  create a prefab plane to be used for showing the alphabet and numbers.

	public Material[] numbers;
	public GameObject numberObject;
	private List<GameObject> myNumbers;
	private DatabaseUsage Database;
	public CameraControl cameraControl;
	public Camera postGameCamera;
	public BonusScreen bonusScreen;
	
	// Use this for initialization
	void Start ()
	{
		myNumbers = new List<GameObject>();
		Database = GameObject.Find("DatabaseAccess").GetComponent <DatabaseUsage>();
	}

	//  ShowNumbers will take your score number and render it out properly.  Sets up the
	//  list of numbers that are on display every single iteration.  First creates a 
	//  list, then decifers the numbers from each digit.  From there the method renders
	//  each digit of the number create it starting at the 0 position.

	public void ShowNumbers()
	{
		ClearList();
		
		List <int> numbersToDisplay = new List<int>();
		int decipherNumber = 0;
		float scaleFactor = 0.9f;
		
		if (this.name == "CreditsEarned")
		{
			// The score is shown on the bonus screen and saved as the level score before it is
			// drawn.
			float holder = GameObject.Find ("ScoreDisplay").GetComponent<ScoreDisplay> ().GetScore ();
			bonusScreen.Show((int)holder);
			// The saved value is rounded up while the drawn value is truncated, so 12.4 is saved
			// as 13 but shown as 12.
			Database.UpdateLevelScore (Mathf.CeilToInt(holder));
			decipherNumber = (int)holder;
		}

		else if (this.name == "CreditsEarnedTutorial")
		{
			// The tutorial reward of 50 shows only while the tutorial is still incomplete;
			// otherwise 0 is shown.
			if (!GameObject.Find ("DatabaseAccess").GetComponent <DatabaseUsage> ().IsTutorialComplete ())
			{
				decipherNumber = 50;
			}
			else
			{
				decipherNumber = 0;
			}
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
			// scaleFactor 0.9 shrinks both spacing and size, so tiles keep the same relative gap.
			cloneOne.transform.localPosition = new Vector3(0, 0, 0) - new Vector3(0.055f * scaleFactor, 0, 0) * x;
			cloneOne.transform.localScale = new Vector3(0.07f * scaleFactor, 0.12f * scaleFactor, 0.05f);
			
			cloneOne.renderer.material = numbers[numbersToDisplay[x]];
			
			myNumbers.Add(cloneOne);
		}
	}
	
	//  ClearList will go through a list and destroy all object with each iteration.
	//  This is used at the beginning of setup to clear out the objects so that new numbers
	//  can be displayed.
	
	private void ClearList()
	{
		while (myNumbers.Count > 0)
		{
			Destroy(myNumbers[0]);
			myNumbers.RemoveAt(0);
		}
	}
}
