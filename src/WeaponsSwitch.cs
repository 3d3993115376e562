/*
 * Shows a column of buttons at the screen's right edge that change which weapon models are visible
 * by switching each object's renderer on or off. Every button first hides all claw, twin and staff
 * models through ClearWeapons, then shows one or two entries of a single array; claw buttons also
 * hide the arm pieces. Start hides all weapons, so none show until a button is pressed. The loops
 * need at least six claw, six twin, three staff and six arm entries.
 */
using UnityEngine;

public class WeaponsSwitch : MonoBehaviour {
	
	public GameObject[] clawWeapons;
	public GameObject[] swordWeapons;
	public GameObject[] staffWeapons;
	public GameObject[] twinWeapons;
	public GameObject[] armPieces;
	
	void OnGUI(){
		// repeating elements
		if (GUI.Button (new Rect(Screen.width-210, 10f, 200f, 30f), "Shredding Claws")){
			ClearWeapons();
			ClearArms();
			clawWeapons[0].renderer.enabled = true;
			clawWeapons[2].renderer.enabled = true;
		}
		if (GUI.Button (new Rect(Screen.width-210, 50f, 200f, 30f), "Scisor Claws")){
			ClearWeapons();
			ClearArms();
			clawWeapons[1].renderer.enabled = true;
			clawWeapons[4].renderer.enabled = true;
		}
		if (GUI.Button (new Rect(Screen.width-210, 90f, 200f, 30f), "Red Claws")){
			ClearWeapons();
			ClearArms();
			clawWeapons[3].renderer.enabled = true;
			clawWeapons[5].renderer.enabled = true;
		}
		
		if (GUI.Button (new Rect(Screen.width-210, 130f, 200f, 30f), "Twin Sai")){
			ClearWeapons();
			twinWeapons[1].renderer.enabled = true;
			twinWeapons[5].renderer.enabled = true;
		}
		if (GUI.Button (new Rect(Screen.width-210, 170f, 200f, 30f), "Twin Kama")){
			ClearWeapons();
			twinWeapons[0].renderer.enabled = true;
			twinWeapons[2].renderer.enabled = true;
		}
		if (GUI.Button (new Rect(Screen.width-210, 210f, 200f, 30f), "Twin Stick")){
			ClearWeapons();
			twinWeapons[3].renderer.enabled = true;
			twinWeapons[4].renderer.enabled = true;
		}
		
		
		if (GUI.Button (new Rect(Screen.width-210, 250f, 200f, 30f), "Moon Scythe")){
			ClearWeapons();
			staffWeapons[1].renderer.enabled = true;
		}
		if (GUI.Button (new Rect(Screen.width-210, 290f, 200f, 30f), "Claw Staff")){
			ClearWeapons();
			staffWeapons[0].renderer.enabled = true;
		}
		if (GUI.Button (new Rect(Screen.width-210, 330f, 200f, 30f), "Tongs Staff")){
			ClearWeapons();
			staffWeapons[2].renderer.enabled = true;
		}
		
	}
	
	// Use this for initialization
	void Start () {
		ClearWeapons();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void ClearWeapons(){
		for (int i=0;i<6;i++){
			clawWeapons[i].renderer.enabled=false;
		}
		for (int i=0;i<6;i++){
			twinWeapons[i].renderer.enabled=false;
		}
		for (int i=0;i<3;i++){
			staffWeapons[i].renderer.enabled=false;
		}
	}
	
	void ClearArms(){
		// Only the claw buttons call this, so arm pieces hidden by a claw choice stay hidden when
		// a twin or staff weapon is picked next.
		for (int i=0;i<6;i++){
			armPieces[i].renderer.enabled=false;
		}
	}
}
