/*
 * Slides a menu element along X to zdistance after a delay that grows with count. It plays a move
 * sound when the slide starts, a hit sound just before it ends, and starts the menu music. The
 * instance with count 0 also decides whether to open the rate-game prompt.
 */
using UnityEngine;

public class UIMovement : MonoBehaviour {
	public float speed;
	public float zdistance;
	public Vector3 endPosition;
	public AudioClip moveSound;
	public AudioClip hitSound;
	private bool audioPlay;
	private bool hitPlay;
	private float startTime;
	private Vector3 startPos;
	public int count;
	public Camera camera;
	public AudioSource mainMenuMusic;
	private bool startedMusic = false;
	
	// Use this for initialization
	void Start () {
		audioPlay = false;
		hitPlay = false;
		// Y and Z stay where they are, so only X changes, ending at zdistance.
		endPosition = new Vector3(zdistance, 
			transform.position.y, transform.position.z);
		// The time scale is reset to 1 so that Time.time advances and the timed slide below runs.
		Time.timeScale = 1;
		startTime = Time.time;
		startPos = transform.position;
		if(count == 0)
		{
			int timesPlayed = PlayerPrefs.GetInt("NumberOfTimesGamePlayed", 0);
			timesPlayed++;
			// The prompt opens only if the game is unrated and more than 5 plays have passed since
			// the last request. For example, timesPlayed 7 with a last request at 1 gives 6 > 5.
			if(PlayerPrefs.GetInt("PlayerRatedGame", 0) == 0 && timesPlayed - PlayerPrefs.GetInt("LastRateGameRequest",0) > 5)
			{
				GameObject.Find("RateGameCamera").GetComponent<Camera>().enabled = true;
				GameObject[] planes = GameObject.FindGameObjectsWithTag("BlockingPlane");
				foreach(GameObject plane in planes)
				{
					plane.GetComponent<CreditsPlane>().Show ();
				}
				PlayerPrefs.SetInt("LastRateGameRequest", timesPlayed);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	 	// The start delay is 3 + 0.2 × count seconds, so count 2 starts moving at 3.4 s.
	 	if (Time.time - startTime > 3 + (count * 0.2f))
		{
			if (camera != null && camera.enabled && audio != null && !audioPlay)
			{
				audio.clip = moveSound;
				audio.Play();
				audioPlay = true;
			}
			// t is the number of seconds since the delay ended, and Lerp clamps it at 1, so the
			// slide takes one second.
			transform.position = Vector3.Lerp(startPos, 
				endPosition, Time.time - 3 - startTime - (count * 0.2f) );
			
			if(mainMenuMusic != null && !startedMusic)
			{
				startedMusic = true;
				mainMenuMusic.Play();
			}
			
		}
		
		// The hit sound plays once t passes 0.97, just before the element lands, and only if the
		// move sound was played.
		if (Time.time - 3 - startTime - (count * 0.2f) > .97f && camera != null && camera.enabled && audio != null && audioPlay && !hitPlay)
		{
			hitPlay = true;
			audio.clip = hitSound;
			audio.Play();
		}
	}
}
