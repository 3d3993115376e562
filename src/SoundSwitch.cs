/*
 * An on/off toggle for music or sound, chosen by the object's name, "MusicButton" or
 * "SoundButton". Start hides the renderer when Settings says that channel is off. Each touch that
 * ends on the object flips soundOn and the renderer's visibility, and calls the matching Settings
 * mute or play method, so a visible button means on.
 */
using UnityEngine;
using System;

public class SoundSwitch : MonoBehaviour {
	
	private bool soundOn = true;
	private Settings levelSettings;
	public CameraControl cameraController;
	
	void Start() {
		levelSettings = FindObjectOfType(typeof(Settings)) as Settings;
		if (name == "MusicButton" && levelSettings.musicPlay == false) {
			renderer.enabled = false;
			soundOn = false;
		}
		
		if (name == "SoundButton" && levelSettings.soundsPlay == false) {
			renderer.enabled = false;
			soundOn = false;
		}
	}
	
	void Update() {
		if (Input.touchCount > 0) {
			Ray ray;
			if (cameraController.GetCurrentCamera() != null) {
				ray = cameraController.GetCurrentCamera().ScreenPointToRay(Input.GetTouch(0).position);
			}
			else {
				ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
				Debug.Log("Sound switch doesnt have a camera control linked");
			}
		
			RaycastHit hit;
			if (Physics.Raycast(ray.origin, ray.direction * 10f, out hit)) {
				if (hit.transform == transform) {
					
					if (Input.GetTouch(0).phase == TouchPhase.Ended) {
						OnMouseUp();
                    }
					
				}	
			}
		}
	}
		
	/// <summary>
	/// For any other object name, only the flag and the visibility toggle.
	/// </summary>
	void OnMouseUp() {
		if (soundOn == true) {
			soundOn = false;
			renderer.enabled = false;
			if (name == "MusicButton") {
				levelSettings.SetMusicToMute();
			}
			else if (name == "SoundButton") {
				levelSettings.SetSoundToMute();
			}
		}
		
		else {
			soundOn = true;
			renderer.enabled = true;
			if (name == "MusicButton") {
				levelSettings.SetMusicToPlay();
			}
			else if (name == "SoundButton") {
				levelSettings.SetSoundToPlay();
			}
		}
	}
}
