/*
 * Sets this object's material from a weapon-level name: Weapons1 to Weapons4 each pick a material,
 * and any other name leaves the material unchanged. ShowEmpty shows the blank plane.
 */
using UnityEngine;

public class WeaponStatsBackgroundPlane : MonoBehaviour {
	public Material level1;
	public Material level2;
	public Material level3;
	public Material level4;
	public Material emptyPlane;
	
	public void ShowDescription(string name) {
		if(name == "Weapons1")
		{
			renderer.material = level1;
		}
		else if (name == "Weapons2")
		{
			renderer.material = level2;
		}
		else if (name == "Weapons3")
		{
			renderer.material = level3;
		}
		else if (name == "Weapons4")
		{
			renderer.material = level4;
		}
	}
	
	public void ShowEmpty() {
		renderer.material = emptyPlane;
	}

}
