/*
 * Idles the cage in a loop until the first call to Fall, which plays the clamped fall clip and
 * tells the kitten to start its freedom animation.
 */
using UnityEngine;

public class KittenCage : MonoBehaviour {

	public GameObject kitten;
	
	private bool cageFell;
	
	void Start () {
		animation["CageIdle"].wrapMode = WrapMode.Loop;
		animation.Play("CageIdle");
		
		animation["CageFall"].wrapMode = WrapMode.ClampForever;
	}
	
	public void Fall() {
		if (!cageFell) {
			animation.Play("CageFall");
			cageFell = true;
			kitten.GetComponent<KittenInsideCage>().PlayFreedom();
		}
	}
}
