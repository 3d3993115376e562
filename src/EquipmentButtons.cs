/*
 * Runs one category tab of the equipment shop, such as Claws, Swords, Armor, Skins or Credits,
 * chosen by the GameObject's name. A touch or click first clears the shared description, price,
 * stats and buy/equip panels. It then lights this tab and unlights the other six, and pushes the
 * category into EquipmentSelection and SelectionControl so they fill the item slots. Last, it
 * preselects an item through a named EQSelection object. Every tab holds references to all seven
 * tabs, so whichever one is pressed can redraw the whole row.
 */
using UnityEngine;

public class EquipmentButtons : MonoBehaviour {
	public EquipmentButtons armor, sword, staff, twin,claw, skins, credits;
	
	public EquipmentSelection eqSelect;
	public EQSelection eq2Select;
	public SelectionControl SC;
	public Settings levelSettings;
	/// <summary>
	/// The lit and unlit arrays share one index order: 0 claw, 1 sword, 2 staff, 3 twin, 4 armor, 5
	/// skins, 6 credits. Both need at least seven entries.
	/// </summary>
	public Material[] lit;
	public Material[] unlit;
	public GameObject buyButton;
	public GameObject equipButton;
	
	public CameraControl cameraController;
	public GameObject creditsPlane;
	public GameObject creditsBuyButton;
	public CreditsPlane armorRepair;
	public WeaponStatsBackgroundPlane weaponStatsBkgPlane;
	
	
	public GameObject pictureDescription;
	public GameObject textDescription;
	public Material pictureEmpty;
	public Material textEmpty;
	public GameObject skinsPlane;
	public GameObject[] skinBuyPlane;
	/// <summary>
	/// Fetched in Start and used for the tutorial check and for skin ownership.
	/// </summary>
	private DatabaseUsage database;
	public  GameObject[] unlockTexture;
	
	public GameObject toTurnOff;
	public GameObject toTurnOn;
	
	public GameObject[] priceDisplayPlanes;
	
	// Use this for initialization
	void Start () 
	{
		// Replaces any inspector value with the first Settings found in the scene.
		levelSettings =  GameObject.FindObjectOfType(typeof(Settings)) as Settings;
		
		claw.renderer.material = unlit[0];
		sword.renderer.material = unlit[1];
		staff.renderer.material = unlit[2];
		twin.renderer.material = unlit[3];
		
		
		// Armor starts as the lit tab, which matches the Armor description that is set below.
		armor.renderer.material = lit[4];
		skins.renderer.material = unlit[5];
		credits.renderer.material = unlit[6];
		
		database = GameObject.Find ("DatabaseAccess").GetComponent<DatabaseUsage>();
		
		// The shop opens on Armor only once the tutorial has been seen. Otherwise the descriptions
		// and the selection control keep their current state.
		if(database.HasSeenShopTutorial())
		{
			eqSelect.setDesc("Armor");
			SC.Reset();
			SC.currentItemType = "Armor";
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// A touch that ends on this object's collider calls OnMouseDown, the handler Unity also
		// calls for a mouse click, so touch and mouse follow one path.
		if(Input.touchCount > 0)
		{
			Ray ray;
			// If no current camera is linked, Camera.main is used for the ray and the fallback is
			// logged.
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
					    if(Input.GetTouch(0).phase == TouchPhase.Ended)
			                OnMouseDown();
           
		}
   
	}
	
	void OnMouseDown()
	{
		// A button named "Fake" ignores presses entirely.
		if(name == "Fake")
			return;
		
		for(int i = 0; i < unlockTexture.Length; i ++)
		   unlockTexture[i].renderer.enabled = true;
		
		if(toTurnOn != null)
		   toTurnOn.renderer.enabled = true;
		
		// Destroy only takes effect after the current frame, so the rest of this method still runs
		// once after this component is scheduled for removal.
		if(toTurnOff != null)
		{
			toTurnOff.renderer.enabled = false;
			GameObject.Destroy(this);
		}
			
		
		// Clearing every shared panel before the branch below means nothing from the previous
		// category stays on screen.
		pictureDescription.renderer.material = pictureEmpty;
		textDescription.renderer.material = textEmpty;
		for(int i = 0; i < priceDisplayPlanes.Length; i++)
			priceDisplayPlanes[i].renderer.enabled = false;
		
		weaponStatsBkgPlane.ShowEmpty();
		levelSettings.ReturnToLock();
		
		buyButton.renderer.enabled = false;
		equipButton.renderer.enabled = false;
		
		if(armorRepair != null)
		    armorRepair.Hide();
		
		if(!audio.isPlaying)
			audio.Play();
			
		
		// The credits and skins planes stay visible only when this button is the one that shows
		// them.
		if(name != "Credits" && creditsPlane != null)
		{
			creditsPlane.GetComponent<CreditsPlane>().Hide(); 
			creditsBuyButton.GetComponent<CreditsPlane>().Hide();
		}
		
		if(name != "Skins" && skinsPlane != null)
			skinsPlane.GetComponent<CreditsPlane>().Hide();
	
		// Each branch lights its own index and unlights the other six. It then passes its category
		// name to eqSelect and SC. Only the Armor branch sets onArmor to true.
		if(name == "Claws")
		{
			claw.renderer.material = lit[0];
			sword.renderer.material = unlit[1];
			staff.renderer.material = unlit[2];
			twin.renderer.material = unlit[3];
			armor.renderer.material = unlit[4];
			skins.renderer.material = unlit[5];
			credits.renderer.material = unlit[6];
			
			eqSelect.setDesc("Claws");
			SC.currentItemType = "Claws";
			SC.Reset();		
			
			equipButton.GetComponent<EquipButton>().onArmor = false;
		}
		else if(name == "Swords")
		{	
			claw.renderer.material = unlit[0];
			sword.renderer.material = lit[1];
			staff.renderer.material = unlit[2];
			twin.renderer.material = unlit[3];
			armor.renderer.material = unlit[4];
			skins.renderer.material = unlit[5];
			credits.renderer.material = unlit[6];
			
			eqSelect.setDesc("Swords");
			SC.currentItemType = "Swords";
			SC.Reset();
			
			equipButton.GetComponent<EquipButton>().onArmor = false;
		}
		else if(name == "Staves")
		{
			claw.renderer.material = unlit[0];
			sword.renderer.material = unlit[1];
			staff.renderer.material = lit[2];
			twin.renderer.material = unlit[3];
			armor.renderer.material = unlit[4];
			skins.renderer.material = unlit[5];
			credits.renderer.material = unlit[6];
			
			eqSelect.setDesc("Staves");
			SC.currentItemType = "Staves";
			SC.Reset();
			
			equipButton.GetComponent<EquipButton>().onArmor = false;
		}
		else if(name == "Twins")
		{
			claw.renderer.material = unlit[0];
			sword.renderer.material = unlit[1];
			staff.renderer.material = unlit[2];
			twin.renderer.material = lit[3];
			armor.renderer.material = unlit[4];
			skins.renderer.material = unlit[5];
			credits.renderer.material = unlit[6];
			
			eqSelect.setDesc("Twins");
			SC.currentItemType = "Twins";
			SC.Reset();
			
			equipButton.GetComponent<EquipButton>().onArmor = false;
		}
		else if(name == "Armor")
		{
			claw.renderer.material = unlit[0];
			sword.renderer.material = unlit[1];
			staff.renderer.material = unlit[2];
			twin.renderer.material = unlit[3];
			armor.renderer.material = lit[4];
			skins.renderer.material = unlit[5];
			credits.renderer.material = unlit[6];
			
			eqSelect.setDesc("Armor");
			SC.currentItemType = "Armor";
			SC.Reset();
			
			equipButton.GetComponent<EquipButton>().onArmor = true;
		}
		else if(name == "Skins")
		{
			claw.renderer.material = unlit[0];
			sword.renderer.material = unlit[1];
			staff.renderer.material = unlit[2];
			twin.renderer.material = unlit[3];
			armor.renderer.material = unlit[4];
			skins.renderer.material = lit[5];
			credits.renderer.material = unlit[6];
			
			eqSelect.setDesc("Skins");
			SC.currentItemType = "Skins";
			SC.Reset();
			skinsPlane.GetComponent<CreditsPlane>().Show();
			equipButton.GetComponent<EquipButton>().onArmor = false;
		}
		else if(name == "Credits")
		{
			claw.renderer.material = unlit[0];
			sword.renderer.material = unlit[1];
			staff.renderer.material = unlit[2];
			twin.renderer.material = unlit[3];
			armor.renderer.material = unlit[4];
			skins.renderer.material = unlit[5];
			credits.renderer.material = lit[6];
			
			
			creditsPlane.GetComponent<CreditsPlane>().Show();
			creditsBuyButton.GetComponent<CreditsPlane>().Show();
			
			buyButton.renderer.enabled = false;
			equipButton.renderer.enabled = false;
			
			eqSelect.setDesc ("Credits");
			SC.currentItemType = "Credits";
			SC.Reset();
			
			equipButton.GetComponent<EquipButton>().onArmor = false;
		}
		
		// Skins preselects the first skin flag that is set, checked in order skin1 to skin4. For
		// example, with skin1 false and skin2 true it picks Fur2. With no flag set it picks Fur0.
		if(name == "Skins")
		{
			if(levelSettings.skin1)
			    GameObject.Find("Fur1").GetComponent<EQSelection>().SelectFirstItem();
			else if(levelSettings.skin2)
				GameObject.Find("Fur2").GetComponent<EQSelection>().SelectFirstItem();
			else if(levelSettings.skin3)
			    GameObject.Find("Fur3").GetComponent<EQSelection>().SelectFirstItem();
			else if(levelSettings.skin4)
				GameObject.Find("Fur4").GetComponent<EQSelection>().SelectFirstItem();
			else
			    GameObject.Find("Fur0").GetComponent<EQSelection>().SelectFirstItem();
			
			// Hides the buy plane of each owned skin in slots 0 to 3, so skinBuyPlane needs at
			// least four entries.
			if(database.IOwn("Skins", 0) == true)
				skinBuyPlane[0].renderer.enabled = false;
			
			if(database.IOwn("Skins", 1) == true)
				skinBuyPlane[1].renderer.enabled = false;
			
			if(database.IOwn("Skins", 2) == true)
				skinBuyPlane[2].renderer.enabled = false;
			
			if(database.IOwn("Skins", 3) == true)
				skinBuyPlane[3].renderer.enabled = false;
		}
		else if (name == "Armor")
		{
			// These are separate ifs, so every armor flag that is set triggers its own
			// SelectFirstItem call, in order Weapons1 to Weapons4.
			if(levelSettings.darkArmor)
				GameObject.Find("Weapons1").GetComponent<EQSelection>().SelectFirstItem();
			
			if(levelSettings.dragonArmor)
				GameObject.Find("Weapons2").GetComponent<EQSelection>().SelectFirstItem();
			
			if(levelSettings.samuraiArmor)
				GameObject.Find("Weapons3").GetComponent<EQSelection>().SelectFirstItem();
					
			if(levelSettings.shadowArmor)
				GameObject.Find("Weapons4").GetComponent<EQSelection>().SelectFirstItem();
		}
		else
			GameObject.Find("Weapons1").GetComponent<EQSelection>().SelectFirstItem();
	}
	
	/// <summary>
	/// Lets other code select this category through the same path as a press.
	/// </summary>
	public void SelectThisCategory()
	{
		OnMouseDown();
	}
}
