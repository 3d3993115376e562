/*
 * Shows at most one armor set on a model and turns a camera pivot by cursor position. ClearArmor
 * hides every listed renderer, and Start and each GUI button call it first, so a button shows only
 * its own set.
 */
using UnityEngine;

public class ArmorButtons : MonoBehaviour {
	public Texture btnTexture;
	public GameObject[] DragonArmor;
	public GameObject[] DarkArmor;
	public GameObject[] SamuraiArmor;
	public GameObject[] clawWeapons;
	public GameObject camPivot;
	private Vector2 MousePosition;
	private float rotateSpeed = 0;

	
	// Use this for initialization
	void Start () {
		ClearArmor();
	
	}
	
	void ClearArmor(){
		// The counts are fixed, so each array needs at least that many entries or the indexing
		// throws.
		for(int i =0;i<6;i++){
			clawWeapons[i].renderer.enabled = false;
		}
		
		for(int i =0;i<13;i++){
			DragonArmor[i].renderer.enabled = false;
		}
		for(int i =0;i<9;i++){
			DarkArmor[i].renderer.enabled = false;
		}
		for(int i =0;i<12;i++){
			SamuraiArmor[i].renderer.enabled = false;
		}
	}
	// Update is called once per frame
	void Update () {
		MousePosition = Input.mousePosition;
		// Dividing by screen width maps the cursor to 0..1; for example x 300 on a 1000-wide
		// screen gives 0.3, which matches no branch and keeps the previous speed.
		MousePosition.x = MousePosition.x / Screen.width;
		if(MousePosition.x < 0.3){
			rotateSpeed = 2.5f;
		}
		if(MousePosition.x > 0.6){
			rotateSpeed = -2.5f;
		}
		if(MousePosition.x > 0.3 && MousePosition.x < 0.6 ){
			rotateSpeed = 0;
		}
		iTween.RotateAdd(camPivot,iTween.Hash("y", 10800,"speed", rotateSpeed));
	}
	
	void OnGUI(){
		if(GUI.Button (new Rect(10,10,200,50), "Dragon Armor"))
		{
			ClearArmor();
			for(int i =0;i<13;i++){
				DragonArmor[i].renderer.enabled = true;
			}
		}
		if(GUI.Button (new Rect(10,70,200,50), "Dark Armor"))
		{
			ClearArmor();
			for(int i =0;i<9;i++){
				DarkArmor[i].renderer.enabled = true;
			}
		}
		if(GUI.Button (new Rect(10,130,200,50), "Samurai Armor"))
		{
			ClearArmor();
			for(int i =0;i<12;i++){
				SamuraiArmor[i].renderer.enabled = true;
			}
		}
		
		if(GUI.Button (new Rect(10,190,200,50), "Revert"))
		{
			ClearArmor();
		}
		
	}
}
