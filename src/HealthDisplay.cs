/*
 * Builds a row of health and armor icons from the player's CharacterClass and keeps the row in
 * step with player.Lives, retiring one icon per frame as points drop. Update runs the start
 * countdown first, then reads Lives, then adjusts the icons. Initialize clears and rebuilds every
 * icon, and while the countdown runs it holds Time.timeScale at 0 and pauses the player's sound.
 * The countdown measures real time, so it advances while the game is frozen. It shows three
 * numbered materials about a second apart, then restores timeScale and removes the gray overlay.
 */
using UnityEngine;
using System.Collections.Generic;

public class HealthDisplay : MonoBehaviour {
	int maxHealth;
	int maxArmor;
	int showingHealth;
	int showingArmor;
	int currentPoints = 0;
	
	List<GameObject> myHealthObjects;
	List<GameObject> myArmorObjects;
	public GameObject healthObject;
	public GameObject armorObject;
	
	public GameObject countdown;
	public Material[] numbers;
	
	private float startTime;
	private int currentCount;
	public bool countingDown = true;
	
	private CharacterClass player;
	private Settings levelSettings;

	public GameObject grayOverlay;
	
	public Transform guiCamera;
	
	// Use this for initialization
	void Start () {
		myHealthObjects = new List<GameObject>();
		myArmorObjects = new List<GameObject>();
		// Real time since startup is used because Time.timeScale is 0 during the countdown, which
		// would freeze Time.time.
		startTime = Time.realtimeSinceStartup;
		
		player = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>();
		levelSettings = GameObject.Find("Settings").GetComponent<Settings>();
		
		// Set before Initialize so the first build freezes time and pauses the player's sound.
		countingDown = true;
		Initialize();
	}
	
	// Update is called once per frame
	void Update () {
		UpdateCountdown();
		GetHealthAndArmor();
		UpdateHealthAndArmor();
	}
	
	void GetHealthAndArmor() {
		if (player != null) {
			// Without a player, the last value read is kept.
			currentPoints = player.Lives;
		}
	}
	
	void UpdateHealthAndArmor() {
		// A gain above the shown total rebuilds every icon. During the countdown Initialize also
		// sets timeScale back to 0 and pauses the player's sound.
		if (currentPoints > showingHealth + showingArmor)
			Initialize();
		// Armor icons go first, each told to Die from the end of the list with Settings.LoseArmor
		// called, and health icons go only once armor is gone. At most one icon goes per frame.
		// Example: 3 health, 2 armor, Lives drops from 5 to 2, and successive frames remove armor
		// 2, armor 1, then health 3.
		if (showingHealth + showingArmor > currentPoints) {
			if (showingArmor > 0) {
				myArmorObjects [showingArmor - 1].GetComponent<HUDscript> ().Die ();
				showingArmor--;
				levelSettings.LoseArmor();
			} else if (showingHealth > 0) {
				myHealthObjects [showingHealth - 1].GetComponent<HUDscript> ().Die ();	
				showingHealth --;
			}
		}
		if (showingHealth + showingArmor < currentPoints) {
			if (showingArmor > 0) {
				myArmorObjects [showingArmor - 1].GetComponent<HUDscript> ().Revive ();
				showingArmor ++;
			} else if (showingHealth > 0) {
				myHealthObjects [showingHealth - 1].GetComponent<HUDscript> ().Revive ();	
				showingHealth ++;
			}
		}
	}
	
	void Initialize() {
		
		// Leaves every field and icon unchanged when the Player-tagged object has no
		// CharacterClass.
		if (GameObject.FindGameObjectWithTag("Player") != null && GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>() == null)
			return;
		maxHealth = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>().MaxLives;
		maxArmor = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>().Armor;
		currentPoints = maxHealth + maxArmor;
		// Old icons are destroyed and removed from the front until both lists are empty, so a
		// rebuild leaves no duplicates.
		while (myHealthObjects.Count > 0) {
			Destroy (myHealthObjects[0]);
			myHealthObjects.RemoveAt(0);
		}
		while (myArmorObjects.Count > 0) {
			Destroy (myArmorObjects[0]);
			myArmorObjects.RemoveAt(0);
		}
		for (int i=0; i<maxHealth; i++) {
			GameObject newObj = Instantiate (healthObject) as GameObject;
			newObj.transform.parent = transform;
			// Icons sit in one row, 0.51 apart along local x starting at -2.9. The third health
			// icon (i = 2) lands at x = -1.88.
			newObj.transform.localPosition = new Vector3(-2.9f,1.52f,5.7f) + new Vector3(.51f, 0, 0) * i;
			// Boss2Scene and Boss3Scene move the row to local z 3.16 instead of 5.7, and all three
			// boss scenes turn each icon 180 degrees about y.
			if (Application.loadedLevelName == "Boss2Scene" || Application.loadedLevelName == "Boss3Scene") {
				newObj.transform.localPosition = new Vector3(-2.9f,1.52f,3.16f) + new Vector3(.51f, 0, 0) * i;
			}
			
			if (Application.loadedLevelName == "Boss1Scene" || Application.loadedLevelName == "Boss2Scene" || Application.loadedLevelName == "Boss3Scene") {
				newObj.transform.localRotation = Quaternion.Euler(0,180,0);
			}
			myHealthObjects.Add (newObj);
		}
		// The armor index continues from maxHealth, so armor follows health in the same row. With
		// 3 health, the first armor icon sits at x = -1.37.
		for (int i=maxHealth; i<maxArmor + maxHealth; i++) {
			GameObject newObj = Instantiate (armorObject) as GameObject;
			newObj.transform.parent = transform;
			newObj.transform.localPosition = new Vector3(-2.9f,1.52f,5.7f) + new Vector3(.51f, 0, 0) * i;
			if (Application.loadedLevelName == "Boss2Scene" || Application.loadedLevelName == "Boss3Scene") {
				newObj.transform.localPosition = new Vector3(-2.9f,1.52f,3.16f) + new Vector3(.51f, 0, 0) * i;
			}
			
			if (Application.loadedLevelName == "Boss1Scene" || Application.loadedLevelName == "Boss2Scene" || Application.loadedLevelName == "Boss3Scene") {
				newObj.transform.localRotation = Quaternion.Euler(0,180,0);
			}
			myArmorObjects.Add (newObj);
		}
		showingHealth = maxHealth;
		showingArmor = maxArmor;
		if (countingDown) {
			Time.timeScale = 0;
			GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>().PauseSound();
		}
	}
	
	void UpdateCountdown() {
		if (countingDown) {
			Time.timeScale = 0;
			
			// Each digit spawns once, guarded by currentCount. The windows are strict, so a frame
			// landing exactly on 1 or 2 seconds spawns nothing, and the next frame does.
			if (Time.realtimeSinceStartup - startTime < 1 && currentCount == 0) {
				GameObject three = Instantiate(countdown) as GameObject;
				three.transform.parent = guiCamera;
				three.transform.localPosition = new Vector3(0,0,.4f);
				three.transform.localRotation = Quaternion.Euler(0,180,0);
				three.transform.localScale = new Vector3(1,1,1);
				// numbers[0], [1] and [2] are shown in that order, at local z 0.4, 0.5 and 0.6
				// under guiCamera.
				three.renderer.material = numbers[0];
				currentCount = 1;
			} else
			if (Time.realtimeSinceStartup - startTime > 1 && Time.realtimeSinceStartup - startTime < 2 && currentCount == 1) {
				GameObject two = Instantiate(countdown) as GameObject;
				two.transform.parent = guiCamera;
				two.transform.localPosition = new Vector3(0,0,.5f);
				two.transform.localRotation = Quaternion.Euler(0,180,0);
				two.transform.localScale = new Vector3(1,1,1);
				two.renderer.material = numbers[1];
				currentCount = 2;
			} else
			if (Time.realtimeSinceStartup - startTime > 2 && Time.realtimeSinceStartup - startTime < 3 && currentCount == 2) {
				GameObject one = Instantiate(countdown) as GameObject;
				one.transform.parent = guiCamera;
				one.transform.localPosition = new Vector3(0,0,.6f);
				one.transform.localRotation = Quaternion.Euler(0,180,0);
				one.transform.localScale = new Vector3(1,1,1);
				one.renderer.material = numbers[2];
				currentCount = 3;
			} else
			if (Time.realtimeSinceStartup - startTime > 3) {
				countingDown = false;
				Time.timeScale = 1;
				GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>().ResumeSound();

				if (grayOverlay != null) {
					Destroy(grayOverlay);
				}
				
			}
		}
	}
}
