using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Renders one value as a row of digit tiles, choosing the value by this object's name.
/// </summary>
public class EndlessPostScreenNumbers : MonoBehaviour
{
	//sets up the material array for the prefab.  Sets up the list of numbers.
	//prefab is a basic plane object.
	public Material[] numbers;
	public GameObject numberObject;
	private List<GameObject> myNumbers;
	private DatabaseUsage Database;
	public CameraControl cameraControl;
	public Camera postGameCamera;
	private SceneController sceneController;
	private int showingCredits;

	
	void Start ()
	{
		myNumbers = new List<GameObject>();
		Database = GameObject.Find("DatabaseAccess").GetComponent <DatabaseUsage>();
	}

	void Update()
	{
		// Redraws the credits tile only when the stored credits differ from what was last drawn,
		// so a purchase shows without rebuilding every frame.
		if (postGameCamera != null && postGameCamera.enabled && this.name == "Credits" && showingCredits != Database.credits)
		{
			ShowNumbers();
		}
	}

	//Shows a number.  Clears the active list of numbers, picks the number that belongs to this
	//object by its name and renders it digit by digit.
	public void ShowNumbers()
	{
		ClearList();


		// SceneController is looked up lazily; the Distance, CreditsGained and EnemiesKilled
		// branches need it to exist.
		if(sceneController == null && GameObject.Find("SceneController") != null)
		{
			sceneController = GameObject.Find("SceneController").GetComponent<SceneController>();
		}

		List <int> numbersToDisplay = new List<int>();

		int decipherNumber = 0;
		float scaleFactor = 0.8f;

		if (this.name == "Distance")
		{
			decipherNumber = (int)sceneController.GetDistance();
			scaleFactor = 0.7f;
		}
		else if (this.name == "Score" || this.name == "XPGained")
		{
			decipherNumber =  GameObject.Find("ScoreDisplay").GetComponent<ScoreDisplay>().GetScore();
			// Each call for Score or XPGained awards experience and credits again, so calling
			// ShowNumbers twice awards twice.
			Database.EarnExpAndCreditsEndless(decipherNumber);
			if (this.name == "Score")
			{
				scaleFactor = 1.3f;
			}
		}
		else if (this.name == "CreditsGained")
		{
			decipherNumber = Mathf.CeilToInt (sceneController.GetScore());
		}
		else if (this.name == "EnemiesKilled")
		{
			decipherNumber = sceneController.GetKills();
			scaleFactor = 0.7f;
		}
		else if( this.name == "TopScore")
		{
			decipherNumber = Database.GetTopScore();
		}
		else if (this.name == "Credits")
		{
			decipherNumber = Database.credits;
			showingCredits = decipherNumber;
			scaleFactor = 0.5f;
		}
		else if ( this.name == "Experience")
		{
			decipherNumber = Database.experience;
			scaleFactor = 0.5f;
		}
		
		// Digits are taken least significant first, so 305 gives [5,0,3]; tile x is placed further
		// left, reading right to left.
		while (decipherNumber != 0)
		{
			numbersToDisplay.Add (decipherNumber % 10);
			decipherNumber = decipherNumber / 10;
		}
		
		// A value of 0 produces no digits, so one 0 tile is added to keep the display from being
		// empty.
		if(numbersToDisplay.Count == 0)
		{
			numbersToDisplay.Add(0);
		}
		
		for (int x = 0 ; x < numbersToDisplay.Count; x++)
		{
			GameObject cloneOne = Instantiate(numberObject) as GameObject;
			cloneOne.transform.parent = this.transform;
			cloneOne.transform.localPosition = new Vector3(0, 0, 0) - new Vector3(1f * scaleFactor, 0, 0) * x;
			cloneOne.transform.localScale = new Vector3(1.3f * scaleFactor, 1.2f * scaleFactor, 0.5f);
			
			// The material index is the digit, so numbers must hold at least ten materials ordered
			// 0 to 9.
			cloneOne.renderer.material = numbers[numbersToDisplay[x]];
			
			myNumbers.Add(cloneOne);
		}
	}
	
	
	//This clears out the displayed numbers.  If the number is currently shown or not
	//we need to clear out the numbers to account for the alphabet change.
	private void ClearList()
	{
		while (myNumbers.Count > 0)
		{
			Destroy(myNumbers[0]);
			myNumbers.RemoveAt(0);
		}
	}
}
