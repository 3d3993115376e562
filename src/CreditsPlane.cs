/*
 * Moves a plane between its starting local position, saved in Awake as the hidden spot, and
 * showingPosition. HideDelayed sets a real-time deadline that Update checks, and zero means none
 * is pending.
 */
using UnityEngine;

public class CreditsPlane : MonoBehaviour {
	public Vector3 showingPosition;
	private Vector3 hiddenPosition;
	private float hideAt;

	// Use this for initialization
	void Awake () {
		hiddenPosition = this.transform.localPosition;	
	}
	
	// Update is called once per frame
	void Update () {
		if(hideAt != 0 && Time.realtimeSinceStartup > hideAt){
			Hide();
			hideAt = 0;
		}
	}

	public void Show(){
		this.transform.localPosition = showingPosition;
	}

	public void Hide(){
		this.transform.localPosition = hiddenPosition;

	}
	public void HideDelayed(float delay){
		hideAt = Time.realtimeSinceStartup + delay;
	}
}
