/*
 * Plays the J_RatRun1 clip on a loop from the start.
 */
using UnityEngine;

public class RatAnimation : MonoBehaviour {


	void Start () 
    {
        animation["J_RatRun1"].wrapMode = WrapMode.Loop;
        animation.Play("J_RatRun1");
	}
}
