using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Draws experience and credits totals on two rows of digit tiles.
/// </summary>
public class XPandCredits : MonoBehaviour
{
	//  Post game screen number setup.  Setup to render out exp and credits

	public Material[] numbers;
	public GameObject numberObject;
	private List<GameObject> myNumbers;
	

	// Use this for initialization
	void Start ()
	{
		myNumbers = new List<GameObject>();
	}
	

	//  Function to render the post game numbers.  it will take a new set of numbers, then convert them into an array much like the other post
	//  game numbers.  Then it will take that array and render everything out.

	public void ShowExpAndCredits(int totalExpEarned, int totalCreditEarned)
	{
		ClearList();
		
		List <int> numbersToDisplayExp = new List<int>();
		List <int> numbersToDisplayCredits = new List<int>();

		// The arguments are consumed in place; digits come out least significant first.
		while (totalExpEarned != 0)
		{
			numbersToDisplayExp.Add (totalExpEarned % 10);
			totalExpEarned = totalExpEarned / 10;
		}

		while (totalCreditEarned != 0)
		{
			numbersToDisplayCredits.Add (totalCreditEarned% 10);
			totalCreditEarned = totalCreditEarned / 10;
		}
		
		
		// A total of 0 still shows one 0 tile.
		if (numbersToDisplayExp.Count == 0)
		{
			numbersToDisplayExp.Add(0);
		}

		if (numbersToDisplayCredits.Count == 0)
		{
			numbersToDisplayCredits.Add(0);
		}
		
		for (int x = 0 ; x < numbersToDisplayExp.Count; x++)
		{
			GameObject cloneOne = Instantiate(numberObject) as GameObject;
			cloneOne.transform.parent = this.transform;
			
				cloneOne.transform.localPosition = new Vector3(0, 0, 0) - new Vector3(0.055f, 0, 0) * x;
			cloneOne.transform.localScale = new Vector3(0.07f, 0.12f, 0.05f);
			
			cloneOne.renderer.material = numbers[numbersToDisplayExp[x]];
			
			myNumbers.Add(cloneOne);
		}

		for (int x = 0 ; x < numbersToDisplayCredits.Count; x++)
		{
			GameObject cloneOne = Instantiate(numberObject) as GameObject;
			cloneOne.transform.parent = this.transform;
			
			// Credits sit 0.21 below the experience row and use the same right-hand anchor.
			cloneOne.transform.localPosition = new Vector3(0, -0.21f, 0) - new Vector3(0.055f, 0, 0) * x;
			cloneOne.transform.localScale = new Vector3(0.07f, 0.12f, 0.05f);
			
			cloneOne.renderer.material = numbers[numbersToDisplayCredits[x]];
			
			myNumbers.Add(cloneOne);
		}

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
}
