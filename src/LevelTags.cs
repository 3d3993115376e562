/*
 * Every frame, sets this object's renderer material from its current tag, so changing the tag (as
 * the map selectors do) changes the displayed level theme.
 */
using UnityEngine;

public class LevelTags : MonoBehaviour {
    public Material bamboo;
    public Material dojo;
    public Material midnight;
    public Material cave;
    public Material volcano;

	void Update () {
        // A tag matching none of the five names leaves the current material in place.
        switch(tag){
            case "Bamboo":  renderer.material = bamboo;
                            break;
            case "Dojo":    renderer.material = dojo;
                            break;
            case "Midnight":renderer.material = midnight;
                            break;
            case "Cave":    renderer.material = cave;
                            break;
            case "Volcano": renderer.material = volcano;
                            break;
        }
	}
}
