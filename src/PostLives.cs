using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows lives left, the per-life multiplier and their product on the post-game screen.
/// </summary>
public class PostLives : MonoBehaviour
{
	//  Sets up the Lives object.  the lives will display the lives left of the player to the post game screen.  
	//  uses a prefab number object and preset material to see the lives



	//  sets up a exp multilpier for the post game screen.  then setup the numbers and prefab number objects
	//  create variables for the lives count
	public int expMultiplier;
	public Material[] numbers;
	public GameObject numberObject;
	private List<GameObject> myNumbers;
	private int lives;
	
	
	// Use this for initialization
	void Start ()
	{
		myNumbers = new List<GameObject>();
	}
	

	//  Used to show the number of lives, the exp multiplier and their product.  Finds the numbers to show, then creates temporary Lists to hold
	//  the numbers and reuses a prefab to show them.

	public void ShowLives()
	{
		ClearList();
		
		List <int> numbersToDisplay = new List<int>();
		List <int> expNumbers = new List<int>();
		List <int> expTotal = new List<int>();


		// A missing player is only logged; the next line would still throw.
		if (GameObject.FindGameObjectWithTag ("Player") == null)
		{
			Debug.Log ("Is Null");
		}

		lives = GameObject.FindGameObjectWithTag ("Player").GetComponent <CharacterClass> ().Lives;

		// Lives, multiplier and product each become a digit list, least significant digit first.
		int decipherNumber = lives;
		int numberTwo = expMultiplier;
		// The product is the lives experience: 3 lives times 50 gives 150, the same value
		// GetLivesExp returns.
		int numberThree = expMultiplier * decipherNumber;
		
		while (decipherNumber != 0)
		{
			numbersToDisplay.Add (decipherNumber % 10);
			decipherNumber = decipherNumber / 10;
		}

		while (numberTwo != 0)
		{
			expNumbers.Add (numberTwo % 10);
			numberTwo = numberTwo / 10;
		}
		
		while (numberThree != 0)
		{
			expTotal.Add (numberThree % 10);
			numberThree = numberThree / 10;
		}
		
		// Any of the three values at 0 still shows a single 0 tile.
		if(numbersToDisplay.Count == 0)
		{
			numbersToDisplay.Add(0);
		}

		if(expNumbers.Count == 0)
		{
			expNumbers.Add(0);
		}

		if(expTotal.Count == 0)
		{
			expTotal.Add(0);
		}
		
		for (int x = 0 ; x < numbersToDisplay.Count; x++)
		{
			GameObject cloneOne = Instantiate(numberObject) as GameObject;
			cloneOne.transform.parent = this.transform;
			// Each group has its own right-hand anchor at x of -0.44, -0.275 or 0 and grows
			// leftward by 0.055 per digit; long numbers can overlap the next group.
			cloneOne.transform.localPosition = new Vector3(-0.44f, 0, 0) - new Vector3(0.055f, 0, 0) * x;
			cloneOne.transform.localScale = new Vector3(0.07f, 0.12f, 0.05f);
			
			cloneOne.renderer.material = numbers[numbersToDisplay[x]];
			
			myNumbers.Add(cloneOne);
		}

		for (int x = 0 ; x < expNumbers.Count; x++)
		{
			GameObject cloneOne = Instantiate(numberObject) as GameObject;
			cloneOne.transform.parent = this.transform;
			cloneOne.transform.localPosition = new Vector3(-0.275f, 0, 0) - new Vector3(0.055f, 0, 0) * x;
			cloneOne.transform.localScale = new Vector3(0.07f, 0.12f, 0.05f);
			
			cloneOne.renderer.material = numbers[expNumbers[x]];
			
			myNumbers.Add(cloneOne);
		}

		for (int x = 0 ; x < expTotal.Count; x++)
		{
			GameObject cloneOne = Instantiate(numberObject) as GameObject;
			cloneOne.transform.parent = this.transform;
			cloneOne.transform.localPosition = new Vector3(0, 0, 0) - new Vector3(0.055f, 0, 0) * x;
			cloneOne.transform.localScale = new Vector3(0.07f, 0.12f, 0.05f);
			
			cloneOne.renderer.material = numbers[expTotal[x]];
			
			myNumbers.Add(cloneOne);
		}
	}

	public int GetLivesExp()
	{
		return lives * expMultiplier;
	}


	//  This is used to clear out the existing ui numbers
	public void ClearList()
	{
		while (myNumbers.Count > 0)
		{
			Destroy(myNumbers[0]);
			myNumbers.RemoveAt(0);
		}
	}
}
