/*
 * Destroys its own game object 15 seconds after Start, and holds a hit flag that Hit sets and
 * IsHit reads.
 */
using UnityEngine;

public class FoxObstacle : MonoBehaviour {

	private float startTime;
	private bool hit;

	void Start () {
		startTime = Time.time;
	}
	
	void Update () {
		if (Time.time - startTime > 15)
			Destroy(gameObject);
	}
	
	public void Hit() {
		hit = true;
	}
	
	public bool IsHit() {
		return hit;
	}	
}
