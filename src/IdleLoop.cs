using UnityEngine;

public class IdleLoop : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Default wrap mode, so clips on this object loop.
		animation.wrapMode = WrapMode.Loop;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
