/*
 * Fills the shop's item slots for one category. It gives each slot the matching material and
 * overlays unowned items with a buy or locked marker, based on what the database reports as owned.
 */
using UnityEngine;

public class EquipmentSelection : MonoBehaviour {

	/// <summary>
	/// Slot i uses index i in buyIt and in each category array, so those arrays need at least
	/// selections.Length entries.
	/// </summary>
	public EquipmentSelection[] selections;
	public GameObject[] buyIt;
	public Material buyNow;
	public Material locked;
	public Material[] claws;
	public Material[] swords;
	public Material[] staves;
	public Material[] twins;
	public Material[] armor;
	public Material[] skins;
	public Material[] credits;
	
	private DatabaseUsage Database;
	// Use this for initialization
	void Start () {
		Database = GameObject.Find ("DatabaseAccess").GetComponent<DatabaseUsage>();
	}
	
	public void setDesc(string name)
	{
		// Fetched lazily because setDesc can run before this Start, for example from
		// EquipmentButtons.Start.
		if(Database == null)
			Database = GameObject.Find ("DatabaseAccess").GetComponent<DatabaseUsage>();
		
		// Every slot is blanked and every overlay hidden first, so an unrecognised name leaves all
		// slots empty.
		for(int i = 0; i < selections.Length; i++)
		{
			selections[i].renderer.material = null;
		}
			
		for(int i = 0; i < buyIt.Length; i++)
			buyIt[i].active = false;
		
		switch(name)
		{
		case "Claws":
			for(int i = 0; i < selections.Length; i++)
			{	
				if(claws[i] != null)
				{
					selections[i].renderer.material = claws[i];
					// An unowned slot gets buyNow when the slot before it is owned, and locked
					// otherwise. For example, owning swords 0 and 1 makes slot 2 show buyNow and
					// slot 3 show locked.
					if(Database.IOwn(name, i) == false)
					{
						if(Database.IOwn(name, (i - 1)) == true)
							buyIt[i].renderer.material = buyNow;
						else
							buyIt[i].renderer.material = locked;
						buyIt[i].active = true;
					}
				}
			}
			break;
		case "Swords":
			for(int i = 0; i < selections.Length; i++)
			{	
				if(swords[i] != null)
				{
					selections[i].renderer.material = swords[i];
					if(Database.IOwn(name, i) == false)
					{
						if(Database.IOwn(name, (i - 1)) == true)
							buyIt[i].renderer.material = buyNow;
						else
							buyIt[i].renderer.material = locked;
						buyIt[i].active = true;
					}
				}
			}
			break;
		case "Staves":
			for(int i = 0; i < selections.Length; i++)
			{	
				if(staves[i] != null)
				{
					selections[i].renderer.material = staves[i];
					if(Database.IOwn(name, i) == false)
					{
						if(Database.IOwn(name, (i - 1)) == true)
							buyIt[i].renderer.material = buyNow;
						else
							buyIt[i].renderer.material = locked;
						buyIt[i].active = true;
					}
				}
			}
			break;
		case "Twins":
			for(int i = 0; i < selections.Length; i++)
			{	
				if(twins[i] != null)
				{
					selections[i].renderer.material = twins[i];
					if(Database.IOwn(name, i) == false)
					{
						if(Database.IOwn(name, (i - 1)) == true)
							buyIt[i].renderer.material = buyNow;
						else
							buyIt[i].renderer.material = locked;
						buyIt[i].active = true;
					}
				}
			}
			break;
		case "Armor":
			for(int i = 0; i < selections.Length; i++)
			{	
				if(armor[i] != null)
				{
					selections[i].renderer.material = armor[i];
					if(Database.IOwn(name, i) == false)
					{
						// Armor slot 0 skips the previous-item check and keeps whatever overlay
						// material it already has, but the overlay is still shown.
						if(i != 0)
						{
							if(Database.IOwn(name, (i - 1)) == true)
								buyIt[i].renderer.material = buyNow;
							else
								buyIt[i].renderer.material = locked;
						}
						buyIt[i].active = true;
					}
				}
			}
			break;
		case "Skins":
			for(int i = 0; i < selections.Length; i++)
			{	
				if(skins[i] != null)
				{
					selections[i].renderer.material = skins[i];
					if(Database.IOwn(name, i) == false)
					{
						// Skins and credits have no unlock chain: every unowned slot shows buyNow.
						buyIt[i].renderer.material = buyNow;
						buyIt[i].active = true;
					}
				}
			}
			break;
		case "Credits":
			for(int i = 0; i < selections.Length; i++)
			{	
				if(credits[i] != null)
				{
					selections[i].renderer.material = credits[i];
					if(Database.IOwn(name, i) == false)
					{
						buyIt[i].renderer.material = buyNow;
						buyIt[i].active = true;
					}
				}
			}
			break;
		
		}
	}
}
