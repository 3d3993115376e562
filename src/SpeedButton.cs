/*
 * Toggles game speed between slow and fast when a touch ends on this object as seen through
 * myCamera. Each toggle swaps the material and passes the new state to Settings.SetSpeed.
 */
using UnityEngine;

public class SpeedButton : MonoBehaviour {
	private Settings settings;
	public Camera myCamera;
	public Material slowMat;
	public Material fastMat;
	private bool fast;
	
	void Start() {
		settings = GameObject.Find("Settings").GetComponent<Settings>();
	}
	
	void Update() {
		
		// Only the touch's Ended phase is checked, so there is no pressed look.
		if (myCamera.enabled == true && Input.touchCount > 0) {
			if (Input.GetTouch(0).phase == TouchPhase.Ended) {
	            Ray ray = myCamera.ScreenPointToRay(Input.GetTouch(0).position);
   	         	RaycastHit hit;
           		if (Physics.Raycast(ray, out hit)) {
			
					if (hit.transform == transform) {
						OnMouseUp();
					}
					
				}
			}
		}
	}
	
	void OnMouseUp() {
		if (fast == true) {
			renderer.material = slowMat;
			fast = false;
		}
	
		else {
			renderer.material = fastMat;
			fast = true;
		}
		
		settings.SetSpeed(fast);
	}
	
	/// <summary>
	/// Settings is not told here, so it keeps whatever speed it last received.
	/// </summary>
	public void Reset() {
		renderer.material = slowMat;
		fast = false;
	}
}
