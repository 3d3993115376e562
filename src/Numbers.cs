/*
 * Each frame, a GameObject named LevelNumber or WorldNumber shows numbers[value + mod] for the
 * current level or world, and a value of zero leaves the material unchanged. For example, level 3
 * with mod -1 shows numbers[2].
 */
using UnityEngine;

public class Numbers : MonoBehaviour {
	public Settings levelSettings;
	
	public Material[] numbers;
	
	string temp;
	
	public int mod;
	
	// Use this for initialization
	void Start () {
		levelSettings = FindObjectOfType(typeof(Settings)) as Settings;
	}
	
	// Update is called once per frame
	void Update () {
		if(name == "LevelNumber" && levelSettings.currentLevel != 0)
		{
			renderer.material = numbers[levelSettings.currentLevel + mod];
		}
		
		if(name == "WorldNumber" && levelSettings.currentEnv != 0)
		{
			renderer.material = numbers[levelSettings.currentEnv + mod];
		}
	}
}
