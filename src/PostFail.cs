using UnityEngine;

/// <summary>
/// Plays the fail sound on the post-game screen.
/// </summary>
public class PostFail : MonoBehaviour
{
	//  Post game screen setup.  Basically just renders out the fail sound if they fail.

	public AudioClip failSound;

	// Use this for initialization
	void Start ()
	{
		// The AudioSource is added at Start, so PlayFailSound must not be called before Start has
		// run.
		gameObject.AddComponent<AudioSource>();
	}
	
	public void PlayFailSound()
	{
		if (failSound !=  null)
		{
			audio.clip = failSound;
			audio.Play();
		}
	}
}
