using UnityEngine;

public class CharacterRotate : MonoBehaviour {
	public CharacterClass playerOne;
	public float horizontalSpeed;
	public float verticalSpeed;
	// Use this for initialization
	void Start () {
		playerOne = FindObjectOfType(typeof(CharacterClass)) as CharacterClass;
	}
	
	// Update is called once per frame
	void Update () {
		// Until a tagged player exists the reference stays null and is looked up again every
		// frame.
		if(playerOne == null){
			if (GameObject.FindGameObjectWithTag("Player") == null){
				return;
			}
			playerOne = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>();
		}
	}
}
