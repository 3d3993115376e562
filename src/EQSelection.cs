/*
 * Handles a tap on one item tile in the equipment store. Update casts a ray from the first touch
 * through the CameraControl's current camera, or Camera.main, and calls OnMouseDown when that
 * touch ends on this object. OnMouseDown hands this object's name to SelectionControl, updates the
 * description, and previews the item through Settings flags. It then decides whether the buy or
 * the equip button shows, and writes the price digits. For most categories SC.currentItem is
 * 1-based: the text arrays use currentItem-1, and DatabaseUsage.IOwn takes that same 0-based
 * index.
 */
using UnityEngine;
using System.Collections.Generic;

public class EQSelection : MonoBehaviour {
	public bool selected;
	
	public SelectionControl SC;
	public EquipmentSelection equips;
	public DescriptionScreen descScreen;
	public Settings gameSettings;
	public GameObject buyButton;
	public GameObject equipButton;
	private DatabaseUsage Database;
	public AudioClip sound;
	public CameraControl cameraController;
	
	public CreditsPlane armorRepair;
	public WeaponStatsBackgroundPlane weaponStatsBkgPlane;
	public GameObject textPlane;
	public Material[] armorText;
	public Material[] swordText;
	public Material[] twinsText;
	public Material[] staffText;
	public Material[] clawText;
	public Material[] furText;
	
	public GameObject toTurnOff;
	public GameObject toTurnOn;
	
	public GameObject[] priceDisplayPlanes;
	public Material[] priceDisplayNumbers;
	
	// Use this for initialization
	void Start () {
		gameSettings = FindObjectOfType(typeof(Settings)) as Settings;
		Database = GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>();
		audio.clip = sound;
		
	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.touchCount > 0) {
			Ray ray;
			if (cameraController.GetCurrentCamera() != null) {
				ray = cameraController.GetCurrentCamera().ScreenPointToRay(Input.GetTouch(0).position);
			}
			else {
				ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
				Debug.Log("Equipment button doesn't have a camera control linked");
			}
		
			RaycastHit hit;
			if (Physics.Raycast(ray.origin, ray.direction * 10f, out hit)) {
				if (hit.transform == transform) {
					
					if (Input.GetTouch(0).phase == TouchPhase.Ended) {
						OnMouseDown(); //Works with just OnMouseDown for desktops, need OnMouseExit to drag off button.
					}
					
				}	
			}
		}
	}
	
	void OnMouseDown() {
		// An object named "Fake" ignores taps entirely.
		if (name == "Fake") {
			return;
		}
		
		// Nothing happens until a category has set currentItemType.
		if(SC.currentItemType == string.Empty) {
			return;
		}
		
		if (toTurnOn != null) {
			toTurnOn.renderer.enabled = true;
		}
		
		if (toTurnOff != null) {
			toTurnOff.renderer.enabled = false;
			// Destroy on a component is deferred to the end of the frame, so the rest of this tap
			// still runs before the component is removed.
			Destroy(this);
		}
		
		SC.Select(name);
		// The description reads the material of equips, the tapped item's picture, which the
		// category's setDesc filled; ShowEquipment does not change it.
		descScreen.SetDesc(equips.renderer.material);
		
		selected = true;
		
		ShowEquipment();
		
		// The repair panel appears only for armor the database says is owned.
		if(SC.currentItemType == "Armor" && Database.IOwn(SC.currentItemType, SC.currentItem-1) == true) {
			armorRepair.Show();	
		}
		
		else {
			
			if(armorRepair != null)
				armorRepair.Hide();
			
		}
		
		// Weapon stats are shown for every category other than Credits, Armor and Skins.
		if(SC.currentItemType != "Credits" && SC.currentItemType != "Armor" && SC.currentItemType != "Skins")
			weaponStatsBkgPlane.ShowDescription(name);
		
		
		if(SC.currentItemType == "Armor"){
			this.textPlane.renderer.material = armorText[SC.currentItem-1];		
		}
		if(SC.currentItemType == "Swords"){
			this.textPlane.renderer.material = swordText[SC.currentItem-1];		
		}
		if(SC.currentItemType == "Twins"){
			this.textPlane.renderer.material = twinsText[SC.currentItem-1];		
		}
		if(SC.currentItemType == "Claws"){
			this.textPlane.renderer.material = clawText[SC.currentItem-1];		
		}
		if(SC.currentItemType == "Staves"){
			this.textPlane.renderer.material = staffText[SC.currentItem-1];		
		}
		if(SC.currentItemType == "Skins"){
			// Skins index furText by currentItem directly, so entry 0 belongs to item 0, unlike
			// the other arrays, where item 1 uses entry 0.
			this.textPlane.renderer.material = furText[SC.currentItem];		
		}
		
		//Clear Price Display Info
		for(int i = 0; i < priceDisplayPlanes.Length; i++) {
			priceDisplayPlanes[i].renderer.enabled = false;	
		}
		
		// Item 0 has its buy button hidden. The equip button shows equip when any of skin1L to
		// skin4L is set; otherwise it gets ShowEquip(false), which shows unequip or hides the
		// button.
		if (SC.currentItem == 0) {
			buyButton.renderer.enabled = false;
			if (gameSettings.skin1L == true || gameSettings.skin2L == true || gameSettings.skin3L == true || gameSettings.skin4L == true)
				equipButton.GetComponent<EquipButton>().ShowEquip(true);
			else
				equipButton.GetComponent<EquipButton>().ShowEquip(false);
			
			equipButton.GetComponent<CreditsPlane>().Show();
						
		}
		 
								
		else if (Database.IOwn(SC.currentItemType, SC.currentItem-1)) {
			// Owned item: the button offers equip unless Settings reports this item is already
			// equipped.
			if(gameSettings.IsEquiped(SC.currentItemType, SC.currentItem)) {
				equipButton.GetComponent<EquipButton>().ShowEquip(false);
			}
			else {
				equipButton.GetComponent<EquipButton>().ShowEquip(true);
			}
			buyButton.renderer.enabled = false;
			
			
			equipButton.GetComponent<CreditsPlane>().Show();
						
		}
		
		else {
			

			if(SC.currentItemType != "Skins" && SC.currentItemType != "Credits") {
				
				// Items must be bought in order: item 1 is always buyable, and item n needs item
				// n-1 owned; for example, currentItem 3 checks IOwn(type, 1).
				if(SC.currentItem-1 != 0) {
					if(Database.IOwn(SC.currentItemType, SC.currentItem-2)) {
						buyButton.renderer.enabled = true;
					}
					else 
						buyButton.renderer.enabled = false;
				}
				else 
					buyButton.renderer.enabled = true;
				
				equipButton.renderer.enabled = false;
				equipButton.GetComponent<CreditsPlane>().Hide();
			}
			
			else {
				
				buyButton.renderer.enabled = true;
				
				equipButton.renderer.enabled = false;
				equipButton.GetComponent<CreditsPlane>().Hide();
				
			}
			
			// Show Price Display Plane
			
			int cost = 0;
			List<int> costParts = new List<int>();
			if(SC.currentItemType != "Skins" && SC.currentItemType != "Armor" && SC.currentItemType != "Credits") {
				if(SC.currentItem == 2) {
					cost = 1000;
				}
				else if(SC.currentItem == 3) {
					cost = 3000;
				}
				else if(SC.currentItem == 4) {
					cost = 6000;
				}
			}
			
			
			else if(SC.currentItemType == "Skins") {
				cost = 1500;
			}
			
			else if(SC.currentItemType == "Armor") {
				if(SC.currentItem == 2) {
					cost = 1250;
				}
				else if(SC.currentItem == 3) {
					cost = 3500;
				}
				else if(SC.currentItem == 4) {
					cost = 10000;
				}
			}
			
			// Any nonzero price lights four planes, and only a price above 9999 lights the fifth;
			// 1000 gives the digits 0, 0, 0, 1, with plane 0 holding the ones digit.
			if(cost > 0) {
				for(int i = 0; i < 4; i++) {
					priceDisplayPlanes[i].renderer.enabled = true;	
				}
			}
			
			if(cost > 9999) {
				priceDisplayPlanes[4].renderer.enabled = true;	
			}
			
			int currentValue = cost;
			
			// Split the number up into it's smallest pieces
			while (currentValue != 0) {
				costParts.Add(currentValue % 10);
				currentValue /= 10; 
			}
			// A cost of 0 yields the single digit 0, but its planes stay hidden from the step
			// above.
			if (costParts.Count == 0) {
			costParts.Add(0);
			}
			
			
			// Planes beyond the number of digits keep their old material, which is not visible
			// because they were hidden.
			for(int i = 0; i < priceDisplayPlanes.Length; i++) {
				if( i < costParts.Count) 	
					priceDisplayPlanes[i].renderer.material = priceDisplayNumbers[costParts[i]];
			}
			
		}
		
		// A tap while the clip is still playing does not restart it.
		if(audio.isPlaying  == false)
			audio.Play();
	}
	
	private void ShowEquipment() {
		// Armor flags or weapon flags are cleared before one is set, so only one item per group is
		// previewed; skins are cleared inside the switch, and Credits changes no flag.
		if (SC.currentItemType != "Skins" && SC.currentItemType != "Credits") {
			if (SC.currentItemType == "Armor") {
				gameSettings.clearEquip();
			}
			else {
				gameSettings.clearWeapons();
			}
		}
		switch (SC.currentItemType) {
			case "Claws":
				if (SC.currentItem == 1)
					gameSettings.claw1 = true;
				if (SC.currentItem == 2)
					gameSettings.claw2 = true;
				if (SC.currentItem == 3)
					gameSettings.claw3 = true;
				if (SC.currentItem == 4)
					gameSettings.claw4 = true;
				break;
			case "Swords":
				if (SC.currentItem == 1)
					gameSettings.swords1 = true;
				if (SC.currentItem == 2)
					gameSettings.swords2 = true;
				if (SC.currentItem == 3)
					gameSettings.swords3 = true;
				if (SC.currentItem == 4)
					gameSettings.swords4 = true;
				break;
			case "Staves":
				if (SC.currentItem == 1)
					gameSettings.staves1 = true;
				if (SC.currentItem == 2)
					gameSettings.staves2 = true;
				if (SC.currentItem == 3)
					gameSettings.staves3 = true;
				if (SC.currentItem == 4)
					gameSettings.staves4 = true;
				break;
			case "Twins":
				if (SC.currentItem == 1)
					gameSettings.twins1 = true;
				if (SC.currentItem == 2)
					gameSettings.twins2 = true;
				if (SC.currentItem == 3)
					gameSettings.twins3 = true;
				if (SC.currentItem == 4)
					gameSettings.twins4 = true;
				break;
			case "Armor":
				if (SC.currentItem == 1)
					gameSettings.darkArmor = true;
				if (SC.currentItem == 2)
					gameSettings.dragonArmor = true;
				if (SC.currentItem == 3)
					gameSettings.samuraiArmor = true;
				if (SC.currentItem == 4)
					gameSettings.shadowArmor = true;
				break;
			case "Skins":
				gameSettings.skin1 = false;
				gameSettings.skin2 = false;
				gameSettings.skin3 = false;
				gameSettings.skin4 = false;
			
				
				if (SC.currentItem == 1){
					gameSettings.skin1 = true;
				}
				if (SC.currentItem == 2){
					gameSettings.skin2 = true;
				}
				if (SC.currentItem == 3){
					gameSettings.skin3 = true;
				}
				if (SC.currentItem == 4){
					gameSettings.skin4 = true;
				}
				break;
			default:
				break;
			}
		// This is reached for every category, including Credits and items outside 1 to 4, which
		// set no flag.
		gameSettings.ShowEquipment(false);
	}
	
	public void SelectFirstItem() {
		this.OnMouseDown();
		// ShowEquipment runs a second time after the full tap handling.
		ShowEquipment();
	}
	

}
