/*
 * Draws one armor slot, indexed by ID. Slots at or beyond the database maximum are hidden, and
 * slots below the current armor show full while the rest show broken.
 */
using UnityEngine;

public class RepairArmorHUD : MonoBehaviour {

	public int ID;
	public Camera myCamera;

	public Material full;
	public Material broken;

	private int currentArmor;
	private Settings settings;
	private DatabaseUsage database;


	// Use this for initialization
	void Start () 
	{
		settings = GameObject.Find("Settings").GetComponent<Settings>();
		database = GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (myCamera.enabled)
		{
			currentArmor = settings.GetArmor();
			
			if (ID >= database.GetMaxArmor())
			{
				renderer.enabled = false;
			}
			else if (database.IOwnArmor())
			{
				renderer.enabled = true;
			}
			
			// For example, with armor 2 of a maximum of 3, IDs 0 and 1 are full and ID 2 is
			// broken.
			if (ID < currentArmor)
			{
				renderer.material = full;
			}
			else
			{
				renderer.material = broken;
			}
		}
	}
}
