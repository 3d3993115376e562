using UnityEngine;

public class RateLaterButton : MonoBehaviour {

    public Camera myCamera;
    
    private void OnMouseDown()
    {
        //If we override the menu resetting, then this is not needed.
    }
    
    private void OnMouseUp()
    {
        // Unlike declining, this leaves the rated flag unset, so the prompt can show again later.
        myCamera.enabled = false;
        
        //Hide everything that would happen in the main camera.
        GameObject[] temps = GameObject.FindGameObjectsWithTag("BlockingPlane");
        foreach (GameObject temp in temps)
        {
            // Hides the planes at once. Every BlockingPlane-tagged object must carry a
            // CreditsPlane.
            temp.GetComponent<CreditsPlane>().Hide();
        }
        
    }//os.
    
    private void OnMouseExit()
    {
    }
	
	// Update is called once per frame
	void Update () {
        //Android compatible input.
        if (myCamera.enabled && Input.touchCount > 0)
        {
            Ray rayHelperTouches = myCamera.ScreenPointToRay(Input.GetTouch(0).position);
            RaycastHit hitTouches;
            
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
	}
}//class.
