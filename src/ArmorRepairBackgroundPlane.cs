/*
 * Each frame while myCamera is enabled, this picks one of five materials for the plane from the
 * armor level held by Settings and the limit and ownership reported by DatabaseUsage. Both are
 * found by object name in Start, so Update relies on Start having run first.
 */
using UnityEngine;

public class ArmorRepairBackgroundPlane : MonoBehaviour {

    public Camera myCamera;
    public Material level1;

    public Material level2;
    public Material level3;
    public Material level4;
    public Material emptyPlane;

    private int currentArmor;

    private Settings settings;
    private DatabaseUsage database;

	// Use this for initialization
	void Start () {
        settings = GameObject.Find("Settings").GetComponent<Settings>();
        database = GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>();
	}
	
	// Update is called once per frame
	void Update () {
        if (myCamera.enabled)
        {
            currentArmor = settings.GetArmor();

            // At or above the maximum, or when no armor is owned, the empty plane is shown and the
            // level choice is skipped.
            if (currentArmor >= database.GetMaxArmor() || !database.IOwnArmor())
            {
                GetComponent<Renderer>().material = emptyPlane;
                return;
            }

            if (currentArmor == 0)
            {
                GetComponent<Renderer>().material = level1;
            }
            else if (currentArmor == 1)
            {
                GetComponent<Renderer>().material = level2;
            }
            else if (currentArmor == 2)
            {
                GetComponent<Renderer>().material = level3;
            }
            else
            {
                // Every other level below the maximum lands here, including 3 and any negative
                // value.
                GetComponent<Renderer>().material = level4;
            }
        }



        
	}
}
