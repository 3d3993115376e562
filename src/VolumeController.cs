/*
 * When this object has an AudioSource, Start mutes it or unmutes it once from the Settings
 * soundsPlay flag.
 */
using UnityEngine;

public class VolumeController : MonoBehaviour {
	
	void Start()
	{
		if (GetComponent<AudioSource>() != null)
		{
			if (!GameObject.Find("Settings").GetComponent<Settings>().soundsPlay)
	        	audio.mute = true;
			else
				audio.mute = false;
		}
	}
}
