/*
 * On the MenuScreen level, copies the player's mesh material, or its left eye material when isEye
 * is set, onto this renderer every frame. Both references come from the Player-tagged
 * CharacterClass at Start and are fetched again if they turn null.
 */
using UnityEngine;

public class KittySkinChanger : MonoBehaviour {

	public bool isEye;
	
	private GameObject kitty;
	private GameObject leftEye;
	
	// Use this for initialization
	void Start () {
		kitty = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>().mesh;
		leftEye = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>().leftEye;
	}
	
	// Update is called once per frame
	void Update () {
		if (Application.loadedLevelName == "MenuScreen") {
			if (isEye) {
				if (leftEye == null)
					leftEye = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>().leftEye;
				
				renderer.material = leftEye.renderer.material;
			}
			else {
				if (kitty == null)
					kitty = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>().mesh;
				
				renderer.material = kitty.renderer.material;
			}
		}
	}
}
