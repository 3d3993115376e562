/*
 * Drives the store's equip/unequip button. It starts hidden; EQSelection calls ShowEquip to reveal
 * it in either mode. A touch beginning on it shows the pressed material, and a touch ending on it
 * runs OnMouseUp. On equip, OnMouseUp flips the button to unequip when armor or a skin is involved
 * and may call LockWeapon. On unequip, it removes the armor or skin and reselects that category
 * through EquipmentButtons. isEquip holds the current mode, and isPressed keeps hover from
 * overriding the pressed look.
 */
using UnityEngine;


public class EquipButton : MonoBehaviour {
	public Material equipOver;
	public Material equipPressed;
	public Material equipOff;
	public Material unequipOver;
	public Material unequipPressed;
	public Material unequipOff;
	public AudioClip sound;
	public bool onArmor;
	public EquipmentButtons ArmorButton;
	public EquipmentButtons FurButton;
	public CameraControl cameraController;
	
	private Settings gameSettings;
	private DatabaseUsage Database;
	private bool isPressed = false;
	public GameObject toTurnOff;
	public GameObject toTurnOn;
	public GameObject homeButton;
	
	private bool isEquip = true;
	// Use this for initialization
	void Start() {
		gameSettings = GameObject.FindGameObjectWithTag("Settings").GetComponent<Settings>();
		Database = GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>();
		renderer.enabled = false;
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
					
					if (Input.GetTouch(0).phase == TouchPhase.Began) {
						OnMouseDown();	//Works with just OnMouseDown for desktops, need OnMouseExit to drag off button.
					}
					
					if (Input.GetTouch(0).phase == TouchPhase.Ended) {
						OnMouseUp();
					}
					
				}	
			}
		}
	}
	
	void OnMouseOver() {
		if (isPressed == false) {
			if (isEquip == true) {
			transform.renderer.material = equipOver;
			}
			else {
				transform.renderer.material = unequipOver;
			}
		}
	}
	
	void OnMouseExit() {
		
		if (isEquip == true) {
			transform.renderer.material = equipOff;
		} 
		else {
			transform.renderer.material = unequipOff;
		}
	}
	
	void OnMouseDown() {
		if (isEquip == true) {
			transform.renderer.material = equipPressed;
		}
		else {
			transform.renderer.material = unequipPressed;
		}
		
		isPressed = true;
	}
	
	void OnMouseUp() {
		
		if (toTurnOn != null) {
			toTurnOn.renderer.enabled = true;
		}
		
		if (toTurnOff != null) {
			toTurnOff.renderer.enabled = false;
			// The home button's Buttons component is set to working before this component removes
			// itself at the end of the frame.
			homeButton.GetComponent<Buttons>().isWorking = true;
			Destroy(this);
		}
		
		if (isEquip == true) {
			// After equipping, only armor or a skin can be taken off again, so the button switches
			// to unequip; for anything else it hides.
			if(onArmor || (gameSettings.skin1 || gameSettings.skin2 || gameSettings.skin3 || gameSettings.skin4) == true) {
				transform.renderer.material = unequipOff;
				isEquip = false;
			}
			else {
				transform.renderer.material = equipOff;
				renderer.enabled = false;
			}
			
			// LockWeapon runs when IOwn() and IOwnArmor() both hold, or IOwnSkin() holds.
			if((Database.IOwn() && Database.IOwnArmor()) || Database.IOwnSkin()) {
				gameSettings.LockWeapon();
			}
				
		}

		//Not On Equip
		else {
			if (onArmor == true) {
				transform.renderer.material = equipOff;
				// After armor is removed, the button stays visible in equip mode only if the
				// database reports owned armor; the category is then reselected to refresh the
				// store.
				if (Database.IOwnArmor()) {
					renderer.enabled = true;
				}
				else {
					renderer.enabled = false;
				}
				isEquip = true;
				gameSettings.RemoveEquip();
				ArmorButton.SelectThisCategory();
			}
			
			else if ((gameSettings.skin1 || gameSettings.skin2 || gameSettings.skin3 || gameSettings.skin4) == true) {
				transform.renderer.material = equipOff;
				isEquip = true;
				gameSettings.RemoveSkin();
				FurButton.SelectThisCategory();
			}
			
			

		}
		if(audio.isPlaying == false)
			audio.Play();
		isPressed = false;
		
	
	}
	
	/// <summary>
	/// ShowEquip(true) shows equip mode. With false, the button shows unequip when it is on armor
	/// or a skin flag is set; otherwise it hides, with isEquip reset so the next show starts in
	/// equip mode.
	/// </summary>
	public void ShowEquip(bool show) {
		if (show) {
			renderer.enabled = true;
			renderer.material = equipOff;
			isEquip = true;
		}
		
		else if(onArmor || (gameSettings.skin1 || gameSettings.skin2 || gameSettings.skin3 || gameSettings.skin4) == true) {
			renderer.enabled = true;
			renderer.material = unequipOff;
			isEquip = false;
		}
		else  {
			renderer.enabled = false;
			isEquip = true;
		}
		
	}
	
}
