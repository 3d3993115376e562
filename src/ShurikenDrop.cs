using UnityEngine;

/// <summary>
/// A pickup that hides when the player touches it and reappears after respawnTime seconds.
/// </summary>
public class ShurikenDrop : MonoBehaviour {

	public float respawnTime = 10.0f;
	
	private float invisibleTime;

	void Start () {
	
	}
	
	
	void Update () {
		// Check to see if we can respawn this item
		if (Time.time - invisibleTime > respawnTime && ! renderer.enabled) {
			renderer.enabled = true;
		}
	}
	
	void OnTriggerEnter(Collider other){

		if (other.tag == "Player"){

			// check to see if the item is still drawn
			if( ! renderer.enabled){
				return;
			}
			
			
			// Either camera script may be present, and each one found gets the two stars.
			if(Camera.main.GetComponent<CustomCamera>() != null){
				Camera.main.GetComponent<CustomCamera>().PickUpShuriken(2);	
			}
			
			if(Camera.main.GetComponent<CustomCamera2>() != null){
				Camera.main.GetComponent<CustomCamera2>().PickUpShuriken(2);
			}
			
			// make this item invisible
			renderer.enabled = false;
			invisibleTime = Time.time;
		}
	}
}
