using UnityEngine;

/// <summary>
/// Plays a random ambient clip at intervals, but only while the main camera is active.
/// </summary>
public class RandomSoundPlayer : MonoBehaviour {

	public AudioClip[] sounds;
	public float interval;  //entered in seconds
	public float maxRandomizedInterval;
	
	private AudioSource audioSource;
	private CameraControl cameraControlls;
	private float nextSound;  //the time that the next sound will go off
	// Use this for initialization
	void Start () {

		audioSource = GetComponent<AudioSource>();
		cameraControlls = GameObject.Find("CameraControls").GetComponent<CameraControl>();
		// Each wait is interval plus a random extra from 0 to maxRandomizedInterval.
		nextSound = Time.time + interval + Random.Range(0.0f, maxRandomizedInterval);
	
	}
	
	// Update is called once per frame
	void Update () {

		//If the current time has passed the time to play the next sound effect
		if(Time.time > nextSound)
		{
			//this should not be needed, goes against better practice
			if(cameraControlls == null && GameObject.Find("CameraControls") != null)
			{
				cameraControlls = GameObject.Find("CameraControls").GetComponent<CameraControl>();
			}
			//If this is the main camera, play the sound and reset the timer for the next one
			if(cameraControlls != null && cameraControlls.GetCurrentCamera().name == "Main Camera")
			{
				// The integer Random.Range excludes its upper bound, so every clip can be picked;
				// an empty array would throw.
				audioSource.clip = sounds[Random.Range(0,sounds.Length)];	//Sets the clip to play
				audioSource.Play();	//plays the sound
			}

			//reset the timer, regardless
			nextSound = Time.time + interval + Random.Range(0.0f, maxRandomizedInterval);

		}
	
	}
}
