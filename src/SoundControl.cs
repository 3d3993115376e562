/*
 * Only holds a camera, a menu music source and a music position; it has no methods.
 */
using UnityEngine;

public class SoundControl : MonoBehaviour {
	
	public Camera camera;
	public AudioSource menuMusic;
	public Vector3 musicPosition;
}
