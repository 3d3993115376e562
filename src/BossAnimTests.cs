/*
 * Every three seconds picks a random clip for the Fox object: one of three attack or hit clips, or
 * the ride clip.
 */
using UnityEngine;

public class BossAnimTests : MonoBehaviour {

	public GameObject Fox;
	public GameObject Rat1;
	public GameObject Rat2;

	// Use this for initialization
	void Start () {
		InvokeRepeating("RandomAnimation",0.0f,3.0f);
		// Ride is set to loop, so it keeps playing between picks.
		Fox.animation["J_FoxRide1"].wrapMode = WrapMode.Loop;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void RandomAnimation(){
		// With int arguments the upper bound is exclusive, so this gives 0 to 4 and the ride clip
		// comes up in two of five cases.
		int rand = Random.Range(0,5);
		switch(rand){
			case 0:
				Debug.Log("Play animation"+rand);
				Fox.animation.CrossFade("J_AttackBump1");
				if(!Fox.animation.IsPlaying("J_AttackBump1"))
					Fox.animation.Play("J_FoxRide1");
			break;
			case 1:
				Debug.Log("Play animation"+rand);
				Fox.animation.CrossFade("J_AttackDig1");	
				if(!Fox.animation.IsPlaying("J_AttackDig1"))
					Fox.animation.Play("J_FoxRide1");
			break;
			
			case 2:
				Debug.Log("Play animation"+rand);
				Fox.animation.CrossFade("J_FoxHit1");	
				if(!Fox.animation.IsPlaying("J_FoxHit1"))
					Fox.animation.Play("J_FoxRide1");
			break;
			
			case 3:
				Fox.animation.CrossFade("J_FoxRide1");
			break;
			
			case 4:
				Fox.animation.CrossFade("J_FoxRide1");
			break;		
		}
	}
}
