using UnityEngine;

public class DontDestroy : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		// Keeps this object alive across scene loads; a copy in each loaded scene adds another
		// instance.
		DontDestroyOnLoad(transform.gameObject);
	}
}
