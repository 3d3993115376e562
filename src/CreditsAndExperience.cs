/*
 * Shows the player's credit total as a row of digit objects under this transform, one object per
 * decimal digit, each textured with a material from numbers. Start reads credits and experience
 * from the DatabaseUsage component on "DatabaseAccess". Update first looks for a camera chosen by
 * the mode flags (post-game, pre-game, otherwise the kitty camera). Once it has one, it polls the
 * database while that camera is enabled and rebuilds the digits only when either value has changed
 * since the last build. Experience is split into digits too, but only the credit digits are
 * instantiated.
 */
using UnityEngine;
using System.Collections.Generic;

public class CreditsAndExperience : MonoBehaviour {
	public Material[] numbers;
	public GameObject numberObject;
	
	private List<GameObject> myNumbers;
	private DatabaseUsage Database;
	
	public Camera storeCamera;
	public bool inPostGame;
	public bool inPreGame;
	
	private int credits = 2123456789;
	private int experience;
	/// <summary>
	/// Starting at -1 makes the first poll with the camera enabled differ from these, unless the
	/// database itself holds -1, so the first display gets built.
	/// </summary>
	private int lastCredits = -1;
	private int lastExperience = -1;

	void Start () {
		myNumbers = new List<GameObject>();
		Database = GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>();
		credits = Database.credits;
		experience = Database.experience;
		
		
	}
	
	void Update() {
		
		if (storeCamera == null) {
			if(inPostGame == true) {
				if(GameObject.Find("PostGameCamera") != null)
					storeCamera = GameObject.Find("PostGameCamera").camera;
			}
			else if(inPreGame == true) {
				if(GameObject.Find("PreGameCamera") != null)
					storeCamera = GameObject.Find("PreGameCamera").camera;
			}
			else {
				if(GameObject.Find("KittyCamera") != null)
					storeCamera = GameObject.Find("KittyCamera").camera;
			}
		}
		
		else {
			if (storeCamera.enabled == true) {
				credits = Database.credits;
				experience = Database.experience;
			
				if (lastCredits != credits || lastExperience != experience) {
					UpdateCredits();
				}
			}
			
		}
	}

	// Delete the current number gameobjects and create correct new ones
	public void UpdateCredits() {
		
		ClearList();
		
		lastCredits = credits;
		lastExperience = experience;
		
		List<int> creditsParts = new List<int>();
		List<int> experienceParts = new List<int>();
		
		// Digits come out least significant first, so 305 gives the list 5, 0, 3.
		int currentValue = credits;
		int tempValue = experience;
		
		// Split the number up into it's smallest pieces
		while (currentValue != 0)
		{
			creditsParts.Add(currentValue % 10);
			currentValue /= 10;
		}
		
		while (tempValue != 0)
		{
			experienceParts.Add(tempValue % 10);
			tempValue /= 10;
		}
		
		// A value of zero leaves the loop with an empty list, so a single 0 is added so that one
		// digit still shows.
		if (creditsParts.Count == 0) {
			creditsParts.Add(0);
		}
		
		if (experienceParts.Count == 0) {
			experienceParts.Add(0);
		}
		
		// Add in the number objects and set them to their smallest pivot value
		for (int i = 0; i < creditsParts.Count; i++)
		{
			GameObject temp = Instantiate(numberObject) as GameObject;
			temp.transform.parent = transform;
			if(inPreGame == false) {
				// Digit i sits 0.6 units further left (0.4 in pre-game), so the ones digit is
				// rightmost; for 305, the 5 is at x=0, the 0 at -0.6 and the 3 at -1.2.
				temp.transform.localPosition = new Vector3(0, -1.25f, 0) - new Vector3(0.6f, 0, 0)*i;
				temp.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
			}
			else {
				temp.transform.localPosition = new Vector3(0, -0.92f, 0) - new Vector3(0.4f, 0, 0)*i;
				temp.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
			}
			// Each digit value 0 to 9 indexes numbers directly, so the array needs ten materials
			// in digit order.
			temp.renderer.material = numbers[creditsParts[i]];
			myNumbers.Add(temp);
			
		}
	}

	/// <summary>
	/// Removing index 0 until the list is empty destroys every spawned digit and leaves the list
	/// ready for the next build.
	/// </summary>
	private void ClearList() {
		while (myNumbers.Count > 0) {
			Destroy(myNumbers[0]);
			myNumbers.RemoveAt(0);
		}
	}
}
