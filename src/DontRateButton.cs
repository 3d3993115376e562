using UnityEngine;

public class DontRateButton : MonoBehaviour {

    public Camera myCamera;
    
    private void OnMouseDown()
    {
        //If we override the menu resetting, then this is not needed.
    }//os.
    
    /// <summary>
    /// Sets the rated flag, so declining also stops the rating prompt from showing again.
    /// </summary>
    private void OnMouseUp()
    {
        myCamera.enabled = false;
        
        //Stop firing off the menu.
        PlayerPrefs.SetInt("PlayerRatedGame", 1);
        
        //Hide everything that would happen in the main camera.
        GameObject[] temps = GameObject.FindGameObjectsWithTag("BlockingPlane");
        foreach (GameObject temp in temps)
        {
            // Every object tagged BlockingPlane must have a CreditsPlane, or this throws.
            temp.GetComponent<CreditsPlane>().Hide();
        }
        
    }//os.
    
    private void OnMouseExit()
    {
        
    }
	
	// Update is called once per frame
	void Update () {
        //Android compatible input.  Nothing happens on Desktop, but that's ok.
        if (myCamera.enabled && Input.touchCount > 0)
        {
            Ray rayHelperTouches = myCamera.ScreenPointToRay(Input.GetTouch(0).position);
            RaycastHit hitTouches;
            
            // The direction is scaled by 10, which does not limit how far the ray reaches.
            if (Physics.Raycast(rayHelperTouches.origin, rayHelperTouches.direction * 10, out hitTouches))
            {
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
	}//update.
}//main-class.
