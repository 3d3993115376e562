/*
 * Drives the shop's buy button. Hover and press swap its materials. On release it checks whether
 * the current item may be bought, then asks the database to buy it. After a successful purchase it
 * refreshes the slots, hides itself and reveals the equip button, plus the repair panel for armor.
 */
using UnityEngine;

public class KittyEquip : MonoBehaviour {
	public Settings gameSettings;
	public SelectionControl SC;
	
	public Material equipMouseOver;
	public Material equipMouseExit;
	public Material equipMousePress;
	
	public Material buyMouseOver;
	public Material buyMouseExit;
	public Material buyMousePress;
	
	public GameObject equipmentSelection;
	
	/// <summary>
	/// Chooses between the buy and equip material sets. It starts true.
	/// </summary>
	private bool showingBuy =  true;
	/// <summary>
	/// While held, this stops OnMouseOver from replacing the press material with the hover
	/// material.
	/// </summary>
	private bool mouseClicked =  false;
	private DatabaseUsage Database;
	public GameObject actualEquip;
	public AudioClip sound;
	
	public CameraControl cameraController;
	
	public GameObject armorRpair;
	public GameObject[] skinBuyPlane;
	
	public GameObject toTurnOff;
	public GameObject toTurnOn;
	public GameObject[] priceDisplayPlanes;
	
	// Use this for initialization
	void Start () 
	{
		gameSettings =  GameObject.FindObjectOfType(typeof(Settings)) as Settings;
		
		Database = GameObject.Find ("DatabaseAccess").GetComponent<DatabaseUsage>();
		
		// Hidden at start, so the button appears only when something else enables its renderer.
		renderer.enabled = false;
		audio.clip = sound;
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// On this object's collider, a touch that begins acts as a press and a touch that ends
		// acts as a release, matching the mouse callbacks.
		if(Input.touchCount > 0)
		{
			Ray ray;
			if(cameraController.GetCurrentCamera() != null)
				ray = cameraController.GetCurrentCamera().ScreenPointToRay(Input.GetTouch(0).position);
			else
			{
				ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
				Debug.Log ("Equipment button doesn't have a camera control linked");
			}
			RaycastHit hit;
			  if(Physics.Raycast(ray.origin, ray.direction * 10, out hit))
				  if(hit.transform == this.transform )
					    if(Input.GetTouch(0).phase == TouchPhase.Began)
			                OnMouseDown();
				        else if(Input.GetTouch(0).phase == TouchPhase.Ended)
			                OnMouseUp();
		}
		
		
	}
	
	void OnMouseExit()
	{
		if(showingBuy == true)
		  renderer.material = buyMouseExit;
		else
		  renderer.material = equipMouseExit;
	}
	
	void OnMouseDown()
	{
		if(toTurnOn != null)
		   toTurnOn.renderer.enabled = true;
		
		if(toTurnOff != null)
			toTurnOff.renderer.enabled = false;

		if(showingBuy == true)
			renderer.material = buyMousePress;
		else renderer.material = equipMousePress;
		
		mouseClicked = true;
		
	}
	
	void OnMouseOver()
	{
		
		if(mouseClicked == false)
		{
			if(showingBuy == true)
			    renderer.material = buyMouseOver;
			else
				renderer.material = equipMouseOver;
		}
	}
	
	void OnMouseUp()
	{
		mouseClicked = false;
		// Outside currentItem 1, the item at currentItem - 2 must be owned. For example,
		// currentItem 3 checks IOwn(type, 1). If that item is not owned and no skin flag is set,
		// the method returns without buying. Any skin flag lets the purchase go ahead.
		if(SC.currentItem - 1 != 0 && Database.IOwn(SC.currentItemType, SC.currentItem - 2) == false)
		{
			if(gameSettings.skin1 == false && gameSettings.skin2 == false && gameSettings.skin3 == false && gameSettings.skin4 == false)
				return;
		}
	
		OnMouseExit();
		// On a successful Buy, any category except Credits rebuilds the slot overlays and swaps
		// this button for the equip button.
		if(Database.Buy() == true)
		{
			if(SC.currentItemType != "Credits")
			{
				equipmentSelection.GetComponent<EquipmentSelection>().setDesc(SC.currentItemType);
				renderer.enabled = false;
				actualEquip.GetComponent<EquipButton>().ShowEquip(true);
				actualEquip.GetComponent<CreditsPlane>().Show();
			}
			
			if(SC.currentItemType == "Armor")
				armorRpair.GetComponent<CreditsPlane>().Show();
			
			if(!audio.isPlaying)
				audio.Play();
			
			for(int i = 0; i < priceDisplayPlanes.Length; i++)
				priceDisplayPlanes[i].renderer.enabled = false;
		}
		// Skin buy planes are refreshed after every release, whether or not a purchase happened.
		if(Database.IOwn("Skins", 0) == true)
				skinBuyPlane[0].renderer.enabled = false;
			
		if(Database.IOwn("Skins", 1) == true)
				skinBuyPlane[1].renderer.enabled = false;
			
		if(Database.IOwn("Skins", 2) == true)
				skinBuyPlane[2].renderer.enabled = false;
			
		if(Database.IOwn("Skins", 3) == true)
				skinBuyPlane[3].renderer.enabled = false;
	}
}
