using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows the rank words a new score has earned and builds digit objects for each reward and for the
/// total.
/// </summary>
public class BonusScreen : MonoBehaviour {


    public GameObject rank1;
    public GameObject rank2;
    public GameObject rank3;
    
    //Fits the rewards where they belong.
    public Transform position1;
    public Transform position2;
    public Transform position3;
    
    //Where the total number goes.
    public Transform position4;
    
    //Our camera to turn off distant planes.
    public Camera myCamera;

    //The Materials for the rank images.
    public Material rank1Regular;
    public Material rank2Regular;
    public Material rank1Dark;
    public Material rank2Dark;
    
    //The database to retrieve the information that this class will colloborate as
    //a node in order to use data from another class, in this case DatabaseUsage.
    private DatabaseUsage database;

    //Material to choose correct number for the real-time reward quantities.
    public Material[] numbers;

    //Hybrid GameObject that conforms to a plane of 0.1x0.1, but
    //will correctly scale to the rewards as intended.
    public GameObject numberObject;
    /// <summary>
    /// Holds every digit object made by Show, so ClearList can destroy them before the next
    /// showing.
    /// </summary>
    private List<GameObject> myNumbers;

    private float shownAt;
    private bool earnedRank1;
    private bool earnedRank2;
    private bool earnedRank3;

	// Use this for initialization
	void Start () {
        database = GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>();
        
        myNumbers = new List<GameObject>();
	}//start.
	
	// Update is called once per frame
	void Update () {
        //Poll for touch input to close the window.  Authors note - I wrote this before Android
        //was available, and am too lazy to go through and update them to be more proper.
        if (myCamera.enabled)
        {
            // There is a one-second guard, so the touch that opened the screen does not close it
            // at once. Real time is used, so it keeps counting while the game is paused.
            if (Time.realtimeSinceStartup - shownAt > 1f)
            {
                // Any touch in any phase, or a mouse release, closes the screen.
                if (Input.touchCount > 0 || Input.GetMouseButtonUp(0))
                {
                    TurnOff();

                    //Fade-out all blocking planes.
                    GameObject[] objs = GameObject.FindGameObjectsWithTag("BlockingPlane");
                    foreach (GameObject temp in objs)
                    {
                        CreditsPlane temp2 = temp.GetComponent<CreditsPlane>();
                        temp2.HideDelayed(0.5f);
                    }
                }
            }

        }//myCamera.

	}//update.
    
    public void Show(int newScore)
    {
        //Establish values to see what word is the best.
        float earnedPercentage = ((float)newScore / (float)database.GetMaxExp());
        // This is compared as a 0 to 100 value, hence the times 100 above and the 65 and 95 limits
        // below.
        float previousPercentage = database.GetPercentage();

        // Reset runs first, so the words, materials, camera and earned flags never carry over from
        // the last showing.
        TurnOff();
        
        // Nothing is shown unless the new score beats the stored percentage.
        if ((earnedPercentage * 100) > previousPercentage)
        {

            //Reset time.
            shownAt = Time.realtimeSinceStartup;
            
            //Rank 1 Control.
            if (previousPercentage == 0f && earnedPercentage > 0f)
            {
                myCamera.enabled = true;
                rank1.active = true;
                
                earnedRank1 = true;
            }
            
            //Rank 2 Control.
            if (earnedPercentage >= 0.65)
            {
                myCamera.enabled = true;
                rank1.active = true;
                rank2.active = true;
                
                earnedRank2 = true;
            }
            
            //Rank 3 Control.
            if (earnedPercentage >= 0.95)
            {
                myCamera.enabled = true;
                rank1.active = true;
                rank2.active = true;
                rank3.active = true;
                
                earnedRank3 = true;
            }
            
            if (myCamera.enabled)
            {
                //Hides any words that don't apply.
                if (previousPercentage > 0)
                {
                    rank1.GetComponent<Renderer>().material = rank1Dark;
                    earnedRank1 = false;
                }
                    
                
                if (previousPercentage >= 65)
                {
                    rank2.GetComponent<Renderer>().material = rank2Dark;
                    earnedRank2 = false;
                }
                
                // If the stored value is 95 or above, nothing new can have been earned, so the
                // screen closes without digits.
                if (previousPercentage >= 95)
                {
                    //Skip NumberLogic, because you can only earn the best rank once.
                    myCamera.enabled = false;
                    return;
                }
                
                //Fade-in all blocking planes.
                GameObject[] objs = GameObject.FindGameObjectsWithTag("BlockingPlane");
                foreach (GameObject temp in objs)
                {
                    CreditsPlane temp2 = temp.GetComponent<CreditsPlane>();
                    temp2.Show();
                }
                
            }//still needed.
            
            //Number logic!
            int numbersRemaining = 0;
            // The old digit objects are destroyed before new ones are built, so repeated showings
            // do not stack.
            ClearList();
            
            //Use numbersRemaining as hump in 10
            List<int> decimalPlacements = new List<int>();
            
            
            
            //Rank 1.
            if (earnedRank1)
            {
                numbersRemaining = database.GetRewardPupil();
                // Splits the number into digits with the lowest first. For example, 250 gives 0,
                // 5, 2, so digit i is placed 0.07 times i to the right.
                while (numbersRemaining != 0)
                {
                    decimalPlacements.Add(numbersRemaining % 10);
                    numbersRemaining /= 10;
                }
                
                //Number of decimals, create object and assign material.
                if (decimalPlacements.Count == 0)
                {
                    decimalPlacements.Add(0);
                }
                
                for (int i = 0; i < decimalPlacements.Count; i++)
                {
                    GameObject temp = (GameObject)Instantiate(numberObject);
                    temp.transform.parent = transform;
                    temp.transform.localPosition =
                            new Vector3(0.07f, 0f, 0f) * i
                            + position1.localPosition;
                    temp.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
                    temp.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
                    
                    // Each digit from 0 to 9 indexes numbers, so the array needs at least ten
                    // entries.
                    temp.GetComponent<Renderer>().material = numbers[decimalPlacements[i]];
                    
                    myNumbers.Add(temp);
                    
                }//loop creation.
                
            }// rank1.
            
            //Rank2.
            
            decimalPlacements = new List<int>();
            if (earnedRank2)
            {
                //All of rank1 needs to be done before rank 2 starts, so that
                //an empty reward from rank one doesn't get mixed in with
                //rank 2.
                numbersRemaining = database.GetRewardFighter();
                
                while (numbersRemaining != 0)
                {
                    decimalPlacements.Add(numbersRemaining % 10);
                    numbersRemaining /= 10;
                }
                
                //Number of decimals, create object and assign material.
                if (decimalPlacements.Count == 0)
                {
                    decimalPlacements.Add(0);
                }
                
                for (int i = 0; i < decimalPlacements.Count; i++)
                {
                    GameObject temp = (GameObject)Instantiate(numberObject);
                    temp.transform.parent = transform;
                    temp.transform.localPosition =
                            new Vector3(0.07f, 0f, 0f) * i
                            + position2.localPosition;
                    temp.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
                    temp.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
                    
                    temp.GetComponent<Renderer>().material = numbers[decimalPlacements[i]];
                    
                    myNumbers.Add(temp);
                    
                }//loop creation.
                
                
            }//rank2
            
            //Rank3.
            decimalPlacements = new List<int>();
            if (earnedRank3)
            {
                
                //All of rank1 needs to be done before rank3 starts, so that
                //an empty reward from rank one doesn't get mixed in with
                //rank 3.
                numbersRemaining = database.GetRewardMaster();
                
                while (numbersRemaining != 0)
                {
                    decimalPlacements.Add(numbersRemaining % 10);
                    numbersRemaining /= 10;
                }
                
                //Number of decimals, create object and assign material.
                if (decimalPlacements.Count == 0)
                {
                    decimalPlacements.Add(0);
                }
                
                for (int i = 0; i < decimalPlacements.Count; i++)
                {
                    GameObject temp = (GameObject)Instantiate(numberObject);
                    temp.transform.parent = transform;
                    temp.transform.localPosition =
                            new Vector3(0.07f, 0f, 0f) * i
                            + position3.localPosition;
                    temp.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
                    temp.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
                    
                    temp.GetComponent<Renderer>().material = numbers[decimalPlacements[i]];
                    
                    myNumbers.Add(temp);
                    
                }//loop creation.
                
                
            }//rank3.
            
            //Rank 4 - Total
            decimalPlacements = new List<int>();
            numbersRemaining = 0;
            
            if (earnedRank1)
            {
                // The total uses RewardPupil, RewardFighter and RewardMaster instead of the Get
                // versions above, and it only counts ranks still flagged after the darkening step.
                numbersRemaining += database.RewardPupil();
            }
            if (earnedRank2)
            {
                numbersRemaining += database.RewardFighter();
            }
            if (earnedRank3)
            {
                numbersRemaining += database.RewardMaster();
            }
            
            while (numbersRemaining != 0)
            {
                decimalPlacements.Add(numbersRemaining % 10);
                numbersRemaining /= 10;
            }
            
            //Number of decimals, create object and assign material.
            if (decimalPlacements.Count == 0)
            {
                decimalPlacements.Add(0);
            }
            
            for (int i = 0; i < decimalPlacements.Count; i++)
            {
                GameObject temp = (GameObject)Instantiate(numberObject);
                temp.transform.parent = transform;
                // The total uses digits twice as large with 0.2 spacing, placed from position4.
                temp.transform.localPosition = 
                        new Vector3(0.2f, 0f, 0f) * i
                        + position4.localPosition;
                temp.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
                temp.transform.localRotation = Quaternion.Euler(0f, 0f, 0f);
                
                temp.GetComponent<Renderer>().material = numbers[decimalPlacements[i]];
                
                myNumbers.Add(temp);
                
            }//loop creation.        
            
        }
        
    }//Show.
    
    /// <summary>
    /// Hides all rank words, restores the regular materials, turns off the camera and clears the
    /// earned flags. It does not destroy the digit objects.
    /// </summary>
    void TurnOff()
    {
        //Turn off all sprites and unload materials.
        rank1.active = false;
        rank2.active = false;
        rank3.active = false;
        
        rank1.GetComponent<Renderer>().material = rank1Regular;
        rank2.GetComponent<Renderer>().material = rank2Regular;
        
        myCamera.enabled = false;
        
        earnedRank1 = false;
        earnedRank2 = false;
        earnedRank3 = false;
        
    }//turnOff.
    
    void ClearList()
    {
        // Each object is destroyed and then removed from the front until the list is empty.
        while (myNumbers.Count > 0)
        {
            Destroy (myNumbers[0]);
            myNumbers.RemoveAt(0);
        }
    }//clearList.
}//class.
