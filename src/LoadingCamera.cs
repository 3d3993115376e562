/*
 * After a scene with build index above 1 loads, hands control from this loading camera to the
 * scene's Main Camera by switching this camera and its listener off and repointing the
 * CameraControls fields.
 */
using UnityEngine;

public class LoadingCamera : MonoBehaviour {

    // 2 means game scene
    void OnLevelWasLoaded(int level) {
        if (level > 1)
            if (this.camera.enabled == true)
            {
                this.camera.enabled = false;
                this.camera.GetComponent<AudioListener>().enabled = false;
                CameraControl camControl = GameObject.Find("CameraControls").GetComponent<CameraControl>();
                camControl.gameCamera = GameObject.Find("Main Camera").camera;
                camControl.audio_gameCamera = GameObject.Find("Main Camera").GetComponent<AudioListener>();
                // Assigned last so current refers to the newly found game camera rather than the
                // disabled loading camera.
                camControl.current = camControl.gameCamera;
            }
    }
}
