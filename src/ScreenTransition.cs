/*
 * Loads the menu scene on its first frame, then destroys its own object.
 */
using UnityEngine;
using System;

[Serializable]
public class ScreenTransition : MonoBehaviour
{
	public float blendRate;
	
	public float blendTime;
	
	private float sceneTimer;
	
	private bool transition;
	
	private bool locked;

	void Update ()
	{
		Application.LoadLevel("MenuScreen");
		Destroy(gameObject);
	}
	
}
