using UnityEngine;

/// <summary>
/// Buys the credit pack last chosen through SelectCredits when the button is tapped.
/// </summary>
public class BuyCreditsButton : MonoBehaviour {

	public CameraControl camera;
	private DatabaseUsage database;
	
	/// <summary>
	/// Defaults to 0 if SelectCredits was never called.
	/// </summary>
	private int currentSelection;

	// Use this for initialization
	void Start () {
		database = GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.touchCount > 0) {
			Ray ray;
			// No null check here, unlike the other buttons, so the camera control must have a
			// current camera.
			ray = camera.GetCurrentCamera().ScreenPointToRay(Input.GetTouch(0).position);
		
			RaycastHit hit;
			if (Physics.Raycast(ray.origin, ray.direction * 10f, out hit)) {
				if (hit.transform == transform) {
					
					if (Input.GetTouch(0).phase == TouchPhase.Ended) {
						OnMouseUp();
					}
					
				}	
			}
		}
	}
	
	public void SelectCredits(int id) {
		currentSelection = id;
	}
	
	// On mouse up(a click) buy the selected credits
	private void OnMouseUp() {
		database.BuyCredits(currentSelection);
	}
}
