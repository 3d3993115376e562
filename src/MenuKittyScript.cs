/*
 * Loops this object's animations and, when isRandom is set, cross-fades from ChangeAnimation every
 * changeTime seconds; otherwise it fades once to an idle clip.
 */
using UnityEngine;

public class MenuKittyScript : MonoBehaviour {
	private GameObject NK_MenuMesh;
	public float changeTime = 2.5f;
	public bool isRandom = true;
	// Use this for initialization
	void Start () {
		NK_MenuMesh = gameObject;
		animation.wrapMode = WrapMode.Loop;
		if(isRandom){
			// changeTime is read only here, so editing it later does not change the repeat
			// interval.
			InvokeRepeating("ChangeAnimation",0.0f,changeTime);
		}else{
			NK_MenuMesh.animation.CrossFade("J_Idle1");	
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void ChangeAnimation(){
		int rand = Random.Range(0,2);
		switch(rand){
		case 0:
			NK_MenuMesh.animation.CrossFade("J_Run2");
			break;
		case 1:
			NK_MenuMesh.animation.CrossFade("J_Run2");
			break;
		}
	}
}
