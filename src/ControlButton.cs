/*
 * Works as a press-and-release button for both mouse and touch: pressing shows the pressed
 * material and releasing shows the released one. Releasing on the object named ControlSwype or
 * ControlButton saves swipe control as true or false in DatabaseUsage, turns off myCamera and asks
 * every BlockingPlane-tagged CreditsPlane to hide half a second later.
 */
using UnityEngine;

public class ControlButton : MonoBehaviour {
	public Material pressed;
	public Material released;
	public CameraControl cameraControl;
	public Camera myCamera;

	void OnMouseDown(){
		renderer.material = pressed;
	}

	void OnMouseUp(){
		renderer.material = released;
		if(this.name == "ControlSwype"){
			GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().SetSwypeControl(true);
			this.myCamera.enabled = false;
			GameObject[] planes = GameObject.FindGameObjectsWithTag("BlockingPlane");
			foreach(GameObject plane in planes){
				plane.GetComponent<CreditsPlane>().HideDelayed(0.5f);
			}
		}
		else if(this.name == "ControlButton"){
			GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().SetSwypeControl(false);
			this.myCamera.enabled = false;
			GameObject[] planes = GameObject.FindGameObjectsWithTag("BlockingPlane");
			foreach(GameObject plane in planes){
				plane.GetComponent<CreditsPlane>().HideDelayed(0.5f);
			}
		}
	}
	void OnMouseExit(){
		renderer.material = released;
	}
	// Update is called once per frame
	void Update () {
	
		// Touches reach the mouse handlers only while myCamera is enabled, so once a choice turns
		// the camera off this button stops reacting to touch.
		if(Input.touchCount > 0 && myCamera.enabled){
			// Construct a ray from the current touch coordinates
			Ray ray = myCamera.ScreenPointToRay (Input.GetTouch(0).position);
			RaycastHit hit;
			if (Physics.Raycast (ray.origin, ray.direction*10, out hit)){
				if(hit.transform == this.transform){
					if(Input.GetTouch(0).phase == TouchPhase.Began){
						OnMouseDown();
					}else if(Input.GetTouch(0).phase == TouchPhase.Ended){
						OnMouseUp();
					}
				}
				else{
					// A touch ray that hits some other object shows the released material again,
					// as a mouse leaving the button would.
					OnMouseExit();
				}
			}
		}
	}
}
