using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Draws pre-game values as small digit tiles; only HighScore has a value, the others show 0.
/// </summary>
public class PreGameNumbers : MonoBehaviour
{
	//  used to setup the pre game numbers.  sets up the material array which holds the materials for the
	//  alphabet.  create a prefab plane to be used for showing the alphabet and numbers.

	public Material[] numbers;
	public GameObject numberObject;
	private List<GameObject> myNumbers;
	private DatabaseUsage Database;
	public CameraControl cameraControl;
	public Camera preGameCamera;
	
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
		// Inactive objects are skipped, so a hidden panel keeps its old tiles until it is redrawn
		// after being shown.
		if(!this.gameObject.active)
		{
			return;
		}

		ClearList();
		
		List <int> numbersToDisplay = new List<int>();
		int decipherNumber = 0;
		
		if (this.name == "HighScore")
		{
			// HighScore displays the earned experience rather than a score.
			decipherNumber = Database.GetEarnedExp();
		}
		
		// Digits are taken least significant first and a 0 value shows one 0 tile.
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
			cloneOne.transform.localPosition = new Vector3(0, 0, 0) - new Vector3(0.025f, 0, 0) * x;
			cloneOne.transform.localScale = new Vector3(0.035f, 0.06f, 0.05f);
			
			cloneOne.renderer.material = numbers[numbersToDisplay[x]];
			
			myNumbers.Add(cloneOne);
		}
	}
	
	//  ClearList will go through a list and destroy all object with each iteration.
	//  This is used at the beginning of setup to clear out the objects so that new numbers
	//  can be displayed.
	
	private void ClearList()
	{
		// ShowNumbers can be reached before Start has created the list, so a null list is
		// tolerated.
		if (myNumbers != null)
		{
			while (myNumbers.Count > 0)
			{
				Destroy(myNumbers[0]);
				myNumbers.RemoveAt(0);
			}
		}
	}
}
