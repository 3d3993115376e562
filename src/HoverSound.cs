/*
 * Plays a hover clip once each time the pointer enters the object's collider, as long as its
 * renderer is visible and sounds are enabled in Settings. isOver blocks repeats until OnMouseExit.
 */
using UnityEngine;

public class HoverSound : MonoBehaviour {

	public AudioClip hoverSound;
	
	private AudioSource newSource;
	private bool isOver;
	private Settings settings;

	void Start () {
		newSource = gameObject.AddComponent<AudioSource>();
		newSource.clip = hoverSound;
		newSource.playOnAwake = false;
		
		settings = GameObject.Find("Settings").GetComponent<Settings>();
		if (!settings.soundsPlay) {
			newSource.mute = true;
			// Also mutes the AudioSource already on this object.
			audio.mute = true;
		}
	}
	
	void OnMouseOver() {
		if (isOver)
			return;
		


		if (!settings.soundsPlay) {
			newSource.mute = true;
			audio.mute = true;
		}
		else
		if (renderer != null && renderer.enabled) {
			newSource.mute = false;
			if (!newSource.isPlaying)
				newSource.Play();
			isOver = true;
		}
	}
	
	void OnMouseExit() {
		isOver = false;
	}
}
