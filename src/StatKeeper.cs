using UnityEngine;

public class StatKeeper : MonoBehaviour {
	public GameObject character;
	private CharacterClass player;
	private float timer;
	
	// Use this for initialization
	void Start () {
		player = character.GetComponent("CharacterClass") as CharacterClass;
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		// The Health value is shown under the Modules Passed label; "-0.0-" formats one decimal
		// between dashes, for example 12.34 becomes -12.3-.
		guiText.text = "Modules Passed: " + player.Health.ToString() + "\nTimer: " + timer.ToString("-0.0-") + "\nLives: " + player.Lives.ToString() + "\nScore: " + player.Score.ToString();
	}
}
