using UnityEngine;

public class ControlTypeSwitch : MonoBehaviour {
	
	public enum SwitchType {Swype, Button};
	public Camera myCamera;
	public GameObject other;
	public SwitchType type;
	private DatabaseUsage database;
	// Use this for initialization
	void Start () {

		database = GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>();
		//This faff is based on if this is the main menu screen or the start of the game screen
		if(database.GetSwypeControl()){
			if(type == SwitchType.Button){
				this.renderer.enabled = false;
			}
		}else{
			if(type == SwitchType.Swype){
				this.renderer.enabled = false;
			}
		}
	}
	
	void OnMouseUp(){
		// Visibility is the state: pressing the visible switch swaps it with its partner and
		// stores the other scheme.
		if(this.renderer.enabled){
			this.renderer.enabled = false;
			other.renderer.enabled = true;
			if(type == SwitchType.Swype){
				database.SetSwypeControl(false);
			}else{
				database.SetSwypeControl(true);
			}
		}else{
			this.renderer.enabled = true;
			other.renderer.enabled = false;
			if(type == SwitchType.Swype){
				database.SetSwypeControl(true);
			}else{
				database.SetSwypeControl(false);
			}
		}
	}

	// Update is called once per frame
	void Update () {	
		if(Input.touchCount > 0 && myCamera.enabled){
			// Construct a ray from the current touch coordinates
			Ray ray = myCamera.ScreenPointToRay (Input.GetTouch(0).position);
			RaycastHit hit;
			if (Physics.Raycast (ray.origin, ray.direction*10, out hit)){
				if(hit.transform == this.transform){
					// Only the end of a touch toggles, so one tap flips the setting once.
					if(Input.GetTouch(0).phase == TouchPhase.Ended){
						OnMouseUp();
					}
				}
			}
		}
	}
}
