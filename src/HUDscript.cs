/*
 * Steps a HUD icon through its materials once Die is called, advancing one material every
 * switchInterval seconds and stopping at the last one.
 */
using UnityEngine;

public class HUDscript : MonoBehaviour {
	public Material[] iconStages;
	bool alive = true;
	bool orderedToDie;
	float lastSwitch;
	int currentlyActive;
	public float switchInterval = 0.5f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (orderedToDie && alive && (Time.time - lastSwitch > switchInterval)) {
			currentlyActive ++;
			renderer.material = iconStages[currentlyActive];
			lastSwitch = Time.time;
			// With four materials, indices 1, 2 and 3 are shown in turn, and alive turns false
			// once index 3 is reached.
			if (currentlyActive + 1 == iconStages.Length) {
				alive = false;
			}
		}
	}
	
	public void Die() {
		orderedToDie = true;
	}
	
	public void Revive() {
		return;
	}
}
