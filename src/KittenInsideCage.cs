/*
 * PlayFreedom schedules the looping Freedom animation freedomAnimationDelay seconds ahead. Update
 * starts it once that time passes and clears the flag.
 */
using UnityEngine;

public class KittenInsideCage : MonoBehaviour {
	private float timeToPlay;
	private bool playFreedom;
	
	public float freedomAnimationDelay = 1;
	
	void Update() {
		if (Time.time > timeToPlay && playFreedom) {
			playFreedom = false;
			animation["Freedom"].wrapMode = WrapMode.Loop;
			animation.Play("Freedom");
		}
	}
	
	public void PlayFreedom() {
		timeToPlay = Time.time + freedomAnimationDelay;
		playFreedom = true;
	}
}
