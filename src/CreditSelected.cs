/*
 * Makes one credit pack selectable by tap or click. Selecting it shows the released material on
 * each object in others and the pressed material on this one. It then passes creditID to the buy
 * button's BuyCreditsButton, moves the buy button into view through its CreditsPlane and puts this
 * pack's description on textPlane.
 */
using UnityEngine;

public class CreditSelected : MonoBehaviour {
	public int creditID;
	public GameObject buyButton;
	public CameraControl camera;
	public Material pressed;
	public Material released;
	public GameObject[] others;
	public GameObject textPlane;
	public Material textDescription;

	//Used to be able to select a different camera for this if it is on the game end screen.
	void Update () {
		if(Input.touchCount > 0){
			Ray ray;
			// The ray comes from the camera that CameraControl reports as current, and from
			// Camera.main when that returns null.
			if(camera.GetCurrentCamera() != null){
				ray = camera.GetCurrentCamera().ScreenPointToRay (Input.GetTouch(0).position);
			}else{
				ray = Camera.main.ScreenPointToRay (Input.GetTouch(0).position);
			}
			RaycastHit hit;
			if (Physics.Raycast (ray.origin, ray.direction*10, out hit)){
				if(hit.transform == this.transform){
					if(Input.GetTouch(0).phase == TouchPhase.Ended){
						OnMouseUp();
					}
				}	
			}
		}
	}

	void OnMouseUp(){
		foreach(GameObject other in others){
			other.GetComponent<CreditSelected>().DeSelect();
		}
		this.renderer.material = pressed;
		buyButton.GetComponent<BuyCreditsButton>().SelectCredits(creditID);
		buyButton.GetComponent<CreditsPlane>().Show();
		textPlane.renderer.material = textDescription;
	}

	public void DeSelect(){
		this.renderer.material = released;
	}
}
