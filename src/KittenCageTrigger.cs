/*
 * On the first Player or SlidingPlayer trigger entry, drops the linked cage. If a particle prefab
 * is set, Update spawns it at the kitten's position particleAfter seconds later.
 */
using UnityEngine;

public class KittenCageTrigger : MonoBehaviour {

	public GameObject cage;
	public GameObject particle;
	public float particleAfter;
	
	private bool triggered;
	
	private float timeOfParticle;
	private bool fireParticle;
	
	// Update is called once per frame
	void Update () {
		if (fireParticle && Time.time > timeOfParticle) {
			fireParticle = false;
			
			Instantiate(particle, cage.GetComponent<KittenCage>().kitten.transform.position, Quaternion.identity);
		}
	}
	
	void OnTriggerEnter(Collider other) {
		if (other.tag == "Player" || other.tag == "SlidingPlayer") {
			if (triggered)
				return;
			
			triggered = true;
			cage.GetComponent<KittenCage>().Fall();
			
			if (particle != null) {
				fireParticle = true;
				timeOfParticle = Time.time + particleAfter;
			}
		}
	}
	
}
