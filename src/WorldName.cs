/*
 * Shows the current world's title by swapping this object's material. Environments 1 to 4 map to
 * bamboo, dojo, midnight and cave, and any other value, such as 0 or 5, shows volcano. Settings is
 * cached in Start, so SetToWorld must be called after Start has run.
 */
using UnityEngine;

public class WorldName : MonoBehaviour {
	public Material bamboo;
	public Material dojo;
	public Material midnight;
	public Material cave;
	public Material volcano;
	
	private Settings levelSettings;
	
	// Use this for initialization
	void Start () {
		levelSettings = GameObject.Find("Settings").GetComponent<Settings>();
	}
	
	public void SetToWorld()
	{
		if(levelSettings.currentEnv == 1)
		{
			renderer.material = bamboo;
		}
		else if(levelSettings.currentEnv == 2)
		{
			renderer.material = dojo;
		}
		else if(levelSettings.currentEnv == 3)
		{
			renderer.material = midnight;
		}
		else if(levelSettings.currentEnv == 4)
		{
			renderer.material = cave;
		}
		else
		{
			renderer.material = volcano;
		}
	}
}
