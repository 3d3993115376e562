/*
 * Holds neighbouring path points and draws a red wire sphere of radius 0.25 in the Scene view.
 */
using UnityEngine;

public class Obstacle : MonoBehaviour {

	public PathPoint previousNode;
	public PathPoint nextNode;
	
	void OnDrawGizmos()
	{
		Gizmos.color = Color.red;
		
		Gizmos.DrawWireSphere(transform.position, .25f);
	}
}
