/*
 * While its camera is enabled, a touch that ends on the tweet button posts a level-beat tweet
 * through DatabaseUsage and closes the overlay. A touch that ends on any other collider just
 * closes it. Show and Hide turn the camera on or off and show or hide every object tagged
 * BlockingPlane.
 */
using UnityEngine;

public class TwitterOverlay : MonoBehaviour {
	public Camera myCamera;
	public Transform tweetButton;
	// Update is called once per frame
	void Update () {
		if(myCamera.enabled && Input.touchCount > 0)
		{
			Ray ray = myCamera.ScreenPointToRay(Input.GetTouch(0).position);
			RaycastHit hit;
		
			// A touch that hits no collider does nothing, so the overlay stays open.
			if(Physics.Raycast(ray.origin, ray.direction* 100, out hit))
			{
				if(hit.transform == tweetButton)
				{
					if (Input.GetTouch(0).phase == TouchPhase.Ended)
					{
						// post the tweet
						GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().ActualPostLevelBeatTwitter();
						
						// switch back to other camera
						Hide ();
						
					}
				}
				else
				{
					if (Input.GetTouch(0).phase == TouchPhase.Ended)
					{
						// switch back to other camera without doing anything
						Hide ();
					}
				}
			}
		}
	}
	
	public void Show()
	{
		myCamera.enabled = true;
		GameObject[] planes = GameObject.FindGameObjectsWithTag("BlockingPlane");
		foreach(GameObject plane in planes)
		{
			plane.GetComponent<CreditsPlane>().Show ();
		}
	}
	
	public void Hide()
	{
		myCamera.enabled = false;
		GameObject[] planes = GameObject.FindGameObjectsWithTag("BlockingPlane");
		foreach(GameObject plane in planes)
		{
			// Blocking planes hide half a second after the camera turns off, not straight away.
			plane.GetComponent<CreditsPlane>().HideDelayed(.5f);
		}
	}
}
