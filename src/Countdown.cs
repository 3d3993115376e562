/*
 * Grows the object from scale 1 to 3 over its first second of real time while lowering its alpha,
 * then destroys it after 1.1 seconds; timing ignores timeScale.
 */
using UnityEngine;

public class Countdown : MonoBehaviour
{
	private float startTime;
	// Use this for initialization
	void Start ()
	{
		startTime = Time.realtimeSinceStartup;
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.localScale = Vector3.Lerp(new Vector3(1,1,1), new Vector3(3,3,3), Time.realtimeSinceStartup - startTime);
		float fadeInSpeed = 1.0f;
		if(Time.realtimeSinceStartup - startTime > 0.5f){
			fadeInSpeed = 1.0f;
		}
		
		// Alpha is 1.5 minus the elapsed seconds, so it stays above 1 until 0.5 s and is 0.4 when
		// the object is destroyed.
		transform.renderer.material.color = new Color(transform.renderer.material.color.r, transform.renderer.material.color.g, transform.renderer.material.color.b, 1.5f + (startTime - Time.realtimeSinceStartup) * fadeInSpeed);
		if(Time.realtimeSinceStartup - startTime > 1.1f){
			Destroy(this.gameObject);
		}
	}
}
