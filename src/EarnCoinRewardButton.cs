/*
 * When released by mouse or touch, this button closes its camera's screen, fades out every
 * BlockingPlane and grants rewardCredits through DatabaseUsage. For touch, Update raycasts from
 * the first touch and calls the same mouse handlers.
 */
using UnityEngine;

public class EarnCoinRewardButton : MonoBehaviour {

    public Camera myCamera;

    /// <summary>
    /// This is the amount given to RewardCredits on each release.
    /// </summary>
    public int rewardCredits;
    
    private void OnMouseDown()
    {
        
    }//os.
    
    private void OnMouseUp()
    {
        // Turning the camera off also ends Update's touch polling until the screen is shown again.
        myCamera.enabled = false;
        
        //Hide plane stuff.
        GameObject[] temps = GameObject.FindGameObjectsWithTag("BlockingPlane");
        foreach (GameObject temp in temps)
        {
            temp.GetComponent<CreditsPlane>().HideDelayed(0.2f);
            
        }
        
        //Now Reward stuff.
        DatabaseUsage database = GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>();
        database.RewardCredits(rewardCredits);
    }//os.
    
    private void OnMouseExit()
    {
    }
	
	// Update is called once per frame
	void Update () {
        //Android compatible input.  Nothing happens on Desktop, but that's ok.
        if (myCamera.enabled && Input.touchCount > 0)
        {
            // Only the first touch is tested.
            Ray rayHelperTouches = myCamera.ScreenPointToRay(Input.GetTouch(0).position);
            RaycastHit hitTouches;
            
            if (Physics.Raycast(rayHelperTouches.origin, rayHelperTouches.direction * 10, out hitTouches))
            {
                // A hit on any other collider goes to OnMouseExit, which does nothing here.
                if (hitTouches.transform == transform)
                {
                    //OnMouseDown.
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        OnMouseDown();
                    }
                    //OnMouseUp.
                    else if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        // A touch that ends on the button counts as a full press, even if it did
                        // not begin on it.
                        OnMouseUp();
                        OnMouseExit();
                    }
                }
                else
                {
                    OnMouseExit();
                }
            }
        }//android compatiblity.
	}
}
