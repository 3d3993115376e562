using UnityEngine;

public class RateGameButton : MonoBehaviour {

    public Camera myCamera;
    public Camera rateRewardCamera;
    
    private void OnMouseDown()
    {
        //If we override the menu resetting, then this is not needed.
    }
    
    private void OnMouseUp()
    {
        // The camera stays enabled after this call, so another Ended touch before the switch
        // reopens the store and pushes the switch time back.
        Application.OpenURL("market://details?id=com.TeltaLia.NinjaKitty1");
        
        //Stop firing off the menu.
        PlayerPrefs.SetInt("PlayerRatedGame", 1);
        
        //Switch cameras after a little delay.
        switchCamerasAt = Time.time + 1f;
        
    }//os.
    
    private void OnMouseExit()
    {
    }
    
    /// <summary>
    /// A value of 0 means no switch is pending. Update clears it back to 0 once the switch is done.
    /// </summary>
    private float switchCamerasAt;
	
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
        
        //Handle switching cameras, delayed by a bit.
        if (switchCamerasAt > 0f && Time.time > switchCamerasAt)
        {
            myCamera.enabled = false;
            rateRewardCamera.enabled = true;
            switchCamerasAt = 0f;
        }
	}
}
