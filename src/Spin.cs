/*
 * Turns the shop's character model while one of two store cameras is active. For each camera it
 * snaps the model to a fixed spot and spins both the model and a pillar object. Leaving both views
 * rearms a one-time rotation reset.
 */
using UnityEngine;

public class Spin : MonoBehaviour {
	
	public int speed = 100;
	
	private Camera storeCamera;
	private Camera tutorialStoreCamera;
	private GameObject pillarCircle;
	private GameObject pillar2Circle;
	private Vector3 startPosition;
	private Vector3 start2Position;
	private bool rotationWasReset;
	// Use this for initialization
	void Start () 
	{	
		startPosition = new Vector3(45.49124f, -71.66585f, -683.0491f);
		start2Position = new Vector3(57.91029f, -64.14953f, -683.013f);
	}
	
	// Update is called once per frame
	void Update () 
	{	
		// Until both cameras are found, each frame returns early and nothing spins.
		if(storeCamera == null)
		{
			if(GameObject.Find("KittyCamera") != null)
			   storeCamera = GameObject.Find("KittyCamera").camera;
			return;
		}
		if(tutorialStoreCamera == null)
		{
			if(GameObject.Find("TutorialKittyCamera") != null)
				tutorialStoreCamera = GameObject.Find ("TutorialKittyCamera").camera;
			return;
		}
			
		if(storeCamera.enabled == true)
		{
			if(pillarCircle == null)
				pillarCircle = GameObject.Find ("Volcano_Assets_045");
			
			// Position is forced every frame. Rotation is reset only once per visit, because
			// rotationWasReset clears only when neither camera is enabled.
			if(transform.position != startPosition)
				transform.position = startPosition;
			
			if(rotationWasReset == false)
			{
				rotationWasReset = true;
				transform.rotation = Quaternion.EulerAngles(0, 150, 0);
			}
			
			// timeScale is forced to 1 because deltaTime scales with it. At a 0.02 s frame, speed
			// 100 then turns the model 2 degrees per frame.
			animation.Stop();
	        transform.localScale = new Vector3(1,1,1);
	        Time.timeScale = 1;
			
			transform.Rotate(0, speed * Time.deltaTime, 0);
			pillarCircle.transform.Rotate(0, 0, speed * Time.deltaTime);
		}
		else if(tutorialStoreCamera.enabled == true)
		{
			if(pillar2Circle == null)
				pillar2Circle = GameObject.Find ("Volcano_Assets_045b");
			
			if(transform.position != start2Position)
				transform.position = start2Position;
			
			if(rotationWasReset == false)
			{
				rotationWasReset = true;
				transform.rotation = Quaternion.EulerAngles(0, 150, 0);
			}
			
			animation.Stop();
	        transform.localScale = new Vector3(1,1,1);
	        Time.timeScale = 1;
			
			transform.Rotate(0, speed * Time.deltaTime, 0);
			pillar2Circle.transform.Rotate(0, 0, speed * Time.deltaTime);
		}
		else
			rotationWasReset = false;
	}
}
