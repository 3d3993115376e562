/*
 * Destroys its object, and its parent if there is one, once its particle system has been seen
 * alive and then stops, so a system that has not started yet survives.
 */
using UnityEngine;

public class ParticleSelfDestroy : MonoBehaviour {

	bool canDestroy;
	
	// Update is called once per frame
	void Update () {
		
		if(particleSystem.IsAlive())
		{
			canDestroy = true;
		}
		
		if(canDestroy && !particleSystem.IsAlive())
		{
			if(transform.parent != null)
			{
				Destroy(transform.parent.gameObject);
			}
			Destroy(gameObject);
		}
	}
}
