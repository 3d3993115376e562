/*
 * Every frame, sets this object's renderer material from levelTag.tag by matching one of five
 * fixed names; any other tag leaves the current material as it is.
 */
using UnityEngine;

public class LevelBackground : MonoBehaviour {
	
	public LevelTags levelTag;
	public Material bamboo;
	public Material dojo;
	public Material midnight;
	public Material cave;
	public Material volcano;
	
	// Update is called once per frame
	void Update () {
		switch(levelTag.tag)
		{
			case "Bamboo":
				renderer.material = bamboo;
				break;
			case "Dojo":
				renderer.material = dojo;
				break;
			case "Midnight":
				renderer.material = midnight;
				break;
			case "Cave":
				renderer.material = cave;
				break;
			case "Volcano":
				renderer.material = volcano;
				break;
		}
	}
}
