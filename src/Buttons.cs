/*
 * Turns a clickable object into a menu or game button, reacting both to Unity mouse events and to
 * touches raycast in Update, and swapping the button's material for hover, press, normal and
 * locked states. On release it looks at the GameObject's current name and runs the matching
 * action: switching screens through CameraControl, loading scenes, moving the player through
 * worlds and levels in Settings and PreGame, or calling DatabaseUsage. Names can change at run
 * time, through targetBackButton or the DataTransfer stash that shop buttons copy into their own
 * name each frame, so one object can act as different buttons. LockCheck turns the current map and
 * the button's name into a level index and locks the button if the database's maximum unlocked
 * level is below it. Start must find Settings before LockCheck, which reads
 * levelSettings.currentMap.
 */
using UnityEngine;

public class Buttons : MonoBehaviour 
{
	/// <summary>
	/// Material for hover; mouseExit is the normal resting look and mousePress the pressed look.
	/// </summary>
	public Material mouseOver;
	public Material mouseExit;
	public Material mousePress;
	/// <summary>
	/// Object whose renderer receives the state materials, which need not be the object carrying
	/// this script.
	/// </summary>
	public GameObject button;
	public CameraControl camera;
	public ComicScreen comic;
	public PreGame preScreen;
	public Settings levelSettings;
	public LevelTags levelTag;
	/// <summary>
	/// Set on press and cleared on release; while true, OnMouseOver leaves the press material in
	/// place instead of switching to hover.
	/// </summary>
	private bool mouseClicked = false;
	/// <summary>
	/// Set when a scene load starts here; Update keeps polling until the loaded scene's Main Camera
	/// exists, then hands it to CameraControl.
	/// </summary>
	private bool levelLoad = false;
	/// <summary>
	/// Set by LockCheck; while true every input handler returns at once.
	/// </summary>
	public bool locked = false;
	public Material levelLocked;
	/// <summary>
	/// Prefab spawned when a level starts, after any existing Player-tagged object is destroyed.
	/// </summary>
	public GameObject player;
	/// <summary>
	/// Renamed by the MyKittyPostGame branches, so its next click runs the branch for the new name.
	/// </summary>
	public GameObject targetBackButton;
	private DatabaseUsage Database;
	/// <summary>
	/// Holds stashNextButtonName, which shop buttons copy into their own name in Update.
	/// </summary>
	private DataTransfer dataTransfer;
	/// <summary>
	/// Found only in scenes that have a PauseCamera; when it is enabled, touch rays come from it
	/// instead of the current camera.
	/// </summary>
	private Camera pauseCamera;
	public Camera buyGameCamera;
	/// <summary>
	/// Counts Next presses when the next world is not available: at 0 the blocking planes are
	/// shown, and after that the press goes Home. It is per instance.
	/// </summary>
	private int touchCount=0;  
	public Story story;
	/// <summary>
	/// When false, exit, press and release are ignored; OnMouseOver does not check it.
	/// </summary>
	public bool isWorking = true;
	/// <summary>
	/// Enabled when the database reports that no control scheme has been chosen yet.
	/// </summary>
	public Camera controlCamera;

	private void Start()
	{
		// Found before LockCheck runs, because LockCheck reads levelSettings.currentMap.
		levelSettings = FindObjectOfType (typeof(Settings)) as Settings;
		Database = GameObject.Find ("DatabaseAccess").GetComponent<DatabaseUsage>();
		LockCheck ();
		dataTransfer = GameObject.Find ("DataTransfer").GetComponent<DataTransfer>();

		// PauseCamera is optional, so it is looked up and null-checked before its Camera is taken.
		if(GameObject.Find("PauseCamera") != null)
		{
			pauseCamera = GameObject.Find("PauseCamera").GetComponent<Camera>();
		}
	}

	/// <summary>
	/// OnEnable can run before Start, so Settings may still be unset here and is looked up if
	/// needed.
	/// </summary>
	private void OnEnable()
	{
		if(levelSettings == null)
		{
			levelSettings = FindObjectOfType (typeof(Settings)) as Settings;
		}
		if(levelSettings != null && audio != null)
		{
			// The button's own AudioSource is muted whenever the sounds setting is off.
			audio.mute = !levelSettings.soundsPlay;
		}
	}
	
	private void OnMouseExit()
	{
		if(locked)
		{
			return;
		}
		if(!isWorking)
		{
			return;
		}
		button.renderer.material = mouseExit;
	}

	private void OnMouseDown()
	{
		if(locked)
		{
			return;
		}
		if(!isWorking)
		{
			return;
		}
		// Shows the pressed look and marks the press so hover doesn't overwrite it.
		button.renderer.material = mousePress;
		mouseClicked = true;
	}

	private void OnMouseUp()
	{
		if(locked)
		{
			return;
		}
		if(!isWorking)
		{
			return;
		}
		// Dispatches on this.name; each branch returns, and unmatched names fall through to the
		// generic screen switch at the end.
		Debug.Log ("Pressed");
		// These calls run on every release, whatever the button is.
		Database.EnableInAppPurchases ();
		Database.LogButton (name);
		levelSettings.SetSoundVolume ();
		mouseClicked = false;
		if (this.name == "LastComic")
		{
			if(audio != null)
			{
				PlayAudio();
			}
			comic.PrevComic();
			return;
		}

		if (this.name == "NextComic")
		{
			if(audio != null)
			{
				PlayAudio();
			}
			// On the last page (count equals Length-1), the screen moves to PreGame and count
			// resets to 0 before NextComic; with 4 pages, count 3 becomes 0.
			if(comic.count == comic.comic.Length-1)
			{
				camera.Select("PreGame");
				comic.count = 0;
			}
			comic.NextComic();
			return;
		}

		if (this.name == "SkipComic")
		{
			if(audio != null)
			{
				PlayAudio();
			}
			camera.Select("PreGame");
			return;
		}

		if (this.name == "Play")
		{
			if(audio != null)
			{
				PlayAudio();
			}
			camera.Select("Loading");
			// The world chosen on the pre-game screen is recorded in Settings before PlayLevel
			// starts it.
			levelSettings.currentWorld = preScreen.worldToPlay;
			preScreen.PlayLevel ();
			levelLoad = true;
			// Removes any existing player so the prefab spawned next is the one used in the new
			// level.
			if(GameObject.FindGameObjectWithTag("Player") != null)
			{
				GameObject.Destroy(GameObject.FindGameObjectWithTag("Player"));
			}
			Instantiate(player);
			// Clears the kill tally for the new run; KilledEnemies must exist in the scene.
			GameObject.Find("KilledEnemies").GetComponent<EnemiesKilled>().ClearValues();
			return;
		}

		if (this.name == "Replay")
		{
			if(audio != null)
			{
				PlayAudio();
			}
			// Replay reloads the scene named by currentWorld directly and does nothing if no world
			// was ever set.
			if(levelSettings.currentWorld != null)
			{
				if(GameObject.Find("PauseCamera") != null)
				{
					// The pause overlay camera is turned off so it doesn't stay over the reloaded
					// level.
					GameObject.Find("PauseCamera").GetComponent<Camera>().enabled = false;
				}
				camera.Select("Loading");
				Application.LoadLevel(levelSettings.currentWorld);
				levelLoad = true;
				if(GameObject.FindGameObjectWithTag("Player") != null)
				{
					GameObject.Destroy(GameObject.FindGameObjectWithTag("Player"));
				}
				Instantiate(player);
				GameObject.Find("KilledEnemies").GetComponent<EnemiesKilled>().ClearValues();
			}
			return;
		}

		if (this.name == "MainMenu" || this.name == "Home")
		{
			if(audio != null)
			{
				PlayAudio();
			}
			// Time runs at normal speed again, so the menu isn't left in a paused state.
			Time.timeScale = 1;
			camera.Select("Home");
			levelSettings.currentCamera = "Home";
			levelSettings.ReturnToLock ();
			return;
		}

		if (this.name == "ShopTutorialHome")
		{
			if(audio != null)
			{
				PlayAudio();
			}
			Time.timeScale = 1;
			camera.Select("Home");
			levelSettings.currentCamera = "Home";
			levelSettings.ReturnToLock ();
			// Same as Home, plus recording that the shop tutorial has been seen.
			Database.SeeShopTutorial();
			return;
		}

		if (this.name == "ForcedHome")
		{
			if(audio != null)
			{
				PlayAudio();
			}
			// Application.LoadLevel finishes on a later frame, so the following lines still act on
			// the current scene before this button's whole root hierarchy is destroyed.
			Application.LoadLevel("MenuScreen");
			camera.Select("Home");
			Time.timeScale = 1;
			levelSettings.currentCamera = "Home";
			levelSettings.ReturnToLock ();
			Destroy(this.transform.root.gameObject);
			return;
		}

		if (this.name == "LevelSelection")
		{
			if(audio != null)
			{
				PlayAudio();
			}
			Time.timeScale = 1;
			camera.Select("LevelSelect");
			levelSettings.currentCamera = "LevelSelect";
			// Refreshes lock state on the five level buttons, which must exist; the boss buttons
			// are optional and null-checked, while the rank displays must all exist.
			GameObject.Find("Level1").GetComponent<Buttons>().LockCheck();
			GameObject.Find("Level2").GetComponent<Buttons>().LockCheck();
			GameObject.Find("Level3").GetComponent<Buttons>().LockCheck();
			GameObject.Find("Level4").GetComponent<Buttons>().LockCheck();
			GameObject.Find("Level5").GetComponent<Buttons>().LockCheck();
			if(GameObject.Find("BossButton") != null)
			{
				GameObject.Find("BossButton").GetComponent<Buttons>().LockCheck();
			}
			if(GameObject.Find("Boss1Button") != null)
			{
				GameObject.Find("Boss1Button").GetComponent<Buttons>().LockCheck();
			}
			if(GameObject.Find("Boss2Button") != null)
			{
				GameObject.Find("Boss2Button").GetComponent<Buttons>().LockCheck();
			}
			GameObject.Find("RankDisplay1").GetComponent<RankDisplay>().RankCheck();
			GameObject.Find("RankDisplay2").GetComponent<RankDisplay>().RankCheck();
			GameObject.Find("RankDisplay3").GetComponent<RankDisplay>().RankCheck();
			GameObject.Find("RankDisplay4").GetComponent<RankDisplay>().RankCheck();
			GameObject.Find("RankDisplay5").GetComponent<RankDisplay>().RankCheck();
			GameObject.Find("RankDisplay6").GetComponent<RankDisplay>().RankCheck();
			return;
		}

		if (this.name == "ForcedLevelSelection")
		{
			if(audio != null)
			{
				PlayAudio();
			}
			// Returns to the menu scene only when not already there.
			if(Application.loadedLevelName != "MenuScreen")
			{
				Application.LoadLevel("MenuScreen");
			}
			Time.timeScale = 1;
			// A finished last level or boss moves the level select to the next map: dojo level 5
			// goes to Midnight, cave level 5 to Volcano, Boss 1 to Dojo and Boss 2 to Cave.
			if(this.transform.parent.name == "PostGameLast")
			{
				if(levelSettings.currentWorld == "2_dojo modules" && levelSettings.currentLevel == 5)
				{
					levelSettings.currentMap = "Midnight";
				}
				if(levelSettings.currentWorld == "4_cave modules" && levelSettings.currentLevel == 5)
				{
					levelSettings.currentMap = "Volcano";
				}
			}
			if(this.transform.parent.name == "Boss 1 Postgame")
			{
				levelSettings.currentMap = "Dojo";
			}
			if(this.transform.parent.name == "Boss 2 PostGame")
			{
				levelSettings.currentMap = "Cave";
			}
			// The map must be set before the LockCheck calls below, since they compute indices
			// from currentMap.
			camera.Select("LevelSelect");
			levelSettings.currentCamera = "LevelSelect";
			GameObject.Find("Level1").GetComponent<Buttons>().LockCheck();
			GameObject.Find("Level2").GetComponent<Buttons>().LockCheck();
			GameObject.Find("Level3").GetComponent<Buttons>().LockCheck();
			GameObject.Find("Level4").GetComponent<Buttons>().LockCheck();
			GameObject.Find("Level5").GetComponent<Buttons>().LockCheck();
			if(GameObject.Find("BossButton") != null)
			{
				GameObject.Find("BossButton").GetComponent<Buttons>().LockCheck();
			}
			if(GameObject.Find("Boss1Button") != null)
			{
				GameObject.Find("Boss1Button").GetComponent<Buttons>().LockCheck();
			}
			if(GameObject.Find("Boss2Button") != null)
			{
				GameObject.Find("Boss2Button").GetComponent<Buttons>().LockCheck();
			}
			GameObject.Find("RankDisplay1").GetComponent<RankDisplay>().RankCheck();
			GameObject.Find("RankDisplay2").GetComponent<RankDisplay>().RankCheck();
			GameObject.Find("RankDisplay3").GetComponent<RankDisplay>().RankCheck();
			GameObject.Find("RankDisplay4").GetComponent<RankDisplay>().RankCheck();
			GameObject.Find("RankDisplay5").GetComponent<RankDisplay>().RankCheck();
			GameObject.Find("RankDisplay6").GetComponent<RankDisplay>().RankCheck();
			// loadedLevelName still reports the old scene on this frame, so the in-game UI root is
			// destroyed only when the press came from outside the menu scene.
			if(Application.loadedLevelName != "MenuScreen")
			{
				Destroy(this.transform.root.gameObject);
			}
			return;
		}

		if (this.name == "LevelSelect")
		{
			if(audio != null)
			{
				PlayAudio();
			}
			camera.Select(this.name);
			Time.timeScale = 1;
			GameObject.Find("Level1").GetComponent<Buttons>().LockCheck();
			GameObject.Find("Level2").GetComponent<Buttons>().LockCheck();
			GameObject.Find("Level3").GetComponent<Buttons>().LockCheck();
			GameObject.Find("Level4").GetComponent<Buttons>().LockCheck();
			GameObject.Find("Level5").GetComponent<Buttons>().LockCheck();
			if(GameObject.Find("BossButton") != null)
			{
				GameObject.Find("BossButton").GetComponent<Buttons>().LockCheck();
			}
			if(GameObject.Find("Boss1Button") != null)
			{
				GameObject.Find("Boss1Button").GetComponent<Buttons>().LockCheck();
			}
			if(GameObject.Find("Boss2Button") != null)
			{
				GameObject.Find("Boss2Button").GetComponent<Buttons>().LockCheck();
			}
			GameObject.Find("RankDisplay1").GetComponent<RankDisplay>().RankCheck();
			GameObject.Find("RankDisplay2").GetComponent<RankDisplay>().RankCheck();
			GameObject.Find("RankDisplay3").GetComponent<RankDisplay>().RankCheck();
			GameObject.Find("RankDisplay4").GetComponent<RankDisplay>().RankCheck();
			GameObject.Find("RankDisplay5").GetComponent<RankDisplay>().RankCheck();
			GameObject.Find("RankDisplay6").GetComponent<RankDisplay>().RankCheck();
			// Prompts for a control scheme the first time level select is reached without one.
			if(!Database.HasSelectedControl())
			{
				controlCamera.enabled = true;
			}
			return;
		}

		// Advances the player: levels 1 to 4 go to the next level of the same world, level 5 moves
		// to a boss or the next world, and level 6 (a boss) moves to the following world.
		if (this.name == "Next")
		{
			if(audio != null)
			{
				PlayAudio();
			}
			levelSettings.ReturnToLock ();
			// Finishing the tutorial returns to the menu's level select instead of advancing.
			if(Application.loadedLevelName == "1_bamboo tutorial")
			{
				Application.LoadLevel("MenuScreen");
				Time.timeScale = 1;
				camera.Select("LevelSelect");
				levelSettings.currentCamera = "LevelSelect";
				Destroy(this.transform.root.gameObject);
				return;
			}
			// Example: world "2_dojo modules" at level 3 becomes level 4 with env 2 and shows
			// PreGame.
			if(levelSettings.currentLevel < 5)
			{
				levelSettings.randomized = true;
				levelSettings.currentLevel = levelSettings.currentLevel + 1;
				// No default case: any other world name, such as "Dojo Endless", still has its
				// level raised, but no screen changes.
				switch(levelSettings.currentWorld)
				{
					case "1_bamboo modules":
						preScreen.worldToPlay = "1_bamboo modules";
						levelSettings.currentEnv = 1;
						camera.Select("PreGame");
						break;
					case "2_dojo modules":
						preScreen.worldToPlay = "2_dojo modules";
						levelSettings.currentEnv = 2;
						camera.Select("PreGame");
						break;
					case "3_midnight modules":
						preScreen.worldToPlay = "3_midnight modules";
						levelSettings.currentEnv = 3;
						camera.Select("PreGame");
						break;
					case "4_cave modules":
						preScreen.worldToPlay = "4_cave modules";
						levelSettings.currentEnv = 4;
						camera.Select("PreGame");
						break;
					case "5_volcano modules":
						preScreen.worldToPlay = "5_volcano modules";
						levelSettings.currentEnv = 5;
						camera.Select("PreGame");
						break;						
				}
				preScreen.levelToPlay = levelSettings.currentLevel;
			}
			else if(levelSettings.currentLevel == 5)
			{
				// Level 5 of the bamboo world leads to the first boss as level 6 on the Bamboo
				// map.
				if(levelSettings.currentWorld == "1_bamboo modules")
				{
					preScreen.worldToPlay = "Boss1Scene";
					levelSettings.currentEnv = 1;
					levelSettings.currentLevel = 6;
					preScreen.levelToPlay = 6;
					levelSettings.currentWorld = preScreen.worldToPlay;
					levelSettings.currentMap = "Bamboo";
					camera.Select("Boss1Pre");
				}
				else if(levelSettings.currentWorld == "2_dojo modules")
				{
					// Above 2, level 5 of dojo leads to midnight level 1; otherwise the blocking
					// planes are shown on the first press and Home is shown on later ones.
					if(GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().IOwnGame > 2)
					{
						preScreen.worldToPlay = "3_midnight modules";
						levelSettings.currentEnv = 3;
						levelSettings.currentLevel = 1;
						preScreen.levelToPlay = 1;
						levelSettings.currentWorld = preScreen.worldToPlay;
						levelSettings.currentMap = "Midnight";
						camera.Select("PreGame");
					}
					else
					{
						if(touchCount == 0)
						{
							// Each BlockingPlane-tagged object must have a CreditsPlane component.
							foreach(GameObject block in GameObject.FindGameObjectsWithTag("BlockingPlane"))
							{
								block.GetComponent<CreditsPlane>().Show();
							}
							touchCount++;
						}
						else
						{
							Time.timeScale = 1;
							camera.Select("Home");
							levelSettings.currentCamera = "Home";
							levelSettings.ReturnToLock ();
						}
					}
				}
				else if(levelSettings.currentWorld == "3_midnight modules")
				{
					preScreen.worldToPlay = "Boss2Scene";
					levelSettings.currentEnv = 3;
					levelSettings.currentLevel = 6;
					preScreen.levelToPlay = 6;
					levelSettings.currentWorld = preScreen.worldToPlay;
					levelSettings.currentMap = "Midnight";
					camera.Select("Boss2Pre");
				}
				else if(levelSettings.currentWorld == "4_cave modules")
				{
					// Cave level 5 leads to volcano level 1 only when IOwnGame is above 3.
					if(GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().IOwnGame > 3)
					{
						preScreen.worldToPlay = "5_volcano modules";
						levelSettings.currentEnv = 5;
						levelSettings.currentLevel = 1;
						preScreen.levelToPlay = 1;
						levelSettings.currentWorld = preScreen.worldToPlay;
						levelSettings.currentMap = "Volcano";
						camera.Select("PreGame");
					}
					else
					{
						if(touchCount == 0)
						{
							foreach(GameObject block in GameObject.FindGameObjectsWithTag("BlockingPlane"))
							{
								block.GetComponent<CreditsPlane>().Show();
							}
							touchCount++;
						}
						else
						{
							Time.timeScale = 1;
							camera.Select("Home");
							levelSettings.currentCamera = "Home";
							levelSettings.ReturnToLock ();
						}
					}
				}
				else if(levelSettings.currentWorld == "5_volcano modules")
				{
					// Finishing volcano level 5 ends the game.
					camera.Select("EndGame");
				}
			}
			else if(levelSettings.currentLevel == 6)
			{
				if(levelSettings.currentWorld == "Boss1Scene")
				{
					// After Boss1Scene, dojo level 1 follows when IOwnGame is above 0.
					if(GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().IOwnGame > 0)
					{
						preScreen.worldToPlay = "2_dojo modules";
						levelSettings.currentEnv = 2;
						levelSettings.currentLevel = 1;
						preScreen.levelToPlay = 1;
						levelSettings.currentMap = "Dojo";
						levelSettings.currentWorld = preScreen.worldToPlay;
						camera.Select("PreGame");
					}
					else
					{
						if(touchCount == 0)
						{
							foreach(GameObject block in GameObject.FindGameObjectsWithTag("BlockingPlane"))
							{
								block.GetComponent<CreditsPlane>().Show();
							}
							touchCount++;
						}
						else
						{
							Time.timeScale = 1;
							camera.Select("Home");
							levelSettings.currentCamera = "Home";
							levelSettings.ReturnToLock ();
						}
					}
				}
				// A plain if, but the Boss 1 branch above has already changed currentWorld away
				// from Boss1Scene, so one press never matches both.
				if(levelSettings.currentWorld == "Boss2Scene")
				{
					// After Boss2Scene, cave level 1 follows when IOwnGame is above 2.
					if(GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().IOwnGame > 2)
					{
						preScreen.worldToPlay = "4_cave modules";
						levelSettings.currentEnv = 4;
						levelSettings.currentLevel = 1;
						preScreen.levelToPlay = 1;
						levelSettings.currentMap = "Cave";
						levelSettings.currentWorld = preScreen.worldToPlay;
						camera.Select("PreGame");
					}
					else
					{
						if(touchCount == 0)
						{
							foreach(GameObject block in GameObject.FindGameObjectsWithTag("BlockingPlane"))
							{
								block.GetComponent<CreditsPlane>().Show();
							}
							touchCount++;
						}
						else
						{
							Time.timeScale = 1;
							camera.Select("Home");
							levelSettings.currentCamera = "Home";
							levelSettings.ReturnToLock ();
						}
					}
				}
			}
			return;

		}

		// Starts the tutorial with swype control; TutorialButton below does the same with it set
		// to false.
		if (this.name == "TutorialSwype")
		{
			GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().SetSwypeControl(true);
			levelSettings.randomized = true;
			levelSettings.currentLevel = 1;
			// Env 0 is used for the tutorial, whereas the numbered worlds use 1 to 5.
			levelSettings.currentEnv = 0;
			camera.Select("Loading");
			preScreen.levelToPlay = 1;
			preScreen.worldToPlay = "1_bamboo tutorial";
			if(audio != null)
			{
				PlayAudio();
			}
			levelSettings.currentWorld = preScreen.worldToPlay;
			preScreen.PlayLevel ();
			levelLoad = true;
			if(GameObject.FindGameObjectWithTag("Player") != null)
			{
				GameObject.Destroy(GameObject.FindGameObjectWithTag("Player"));
			}
			Instantiate(player);

			return;
		}

		if (this.name == "TutorialButton")
		{
			GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().SetSwypeControl(false);
			levelSettings.randomized = true;
			levelSettings.currentLevel = 1;
			levelSettings.currentEnv = 0;
			camera.Select("Loading");
			preScreen.levelToPlay = 1;
			preScreen.worldToPlay = "1_bamboo tutorial";
			if(audio != null)
			{
				PlayAudio();
			}
			levelSettings.currentWorld = preScreen.worldToPlay;
			preScreen.PlayLevel ();
			levelLoad = true;
			if(GameObject.FindGameObjectWithTag("Player") != null)
			{
				GameObject.Destroy(GameObject.FindGameObjectWithTag("Player"));
			}
			Instantiate(player);
			return;
		}

		if (this.name == "ControlSelect" )
		{
			camera.Select("Control");
			return;
		}

		if (this.name == "Infinite")
		{
			camera.Select("PreGameEndless");
			if(!Database.HasSelectedControl())
			{
				controlCamera.enabled = true;
			}
			// Plays sound only when the AudioSource has a clip.
			if(this.audio.clip != null)
			{
				PlayAudio();
			}
			return;
		}

		if (this.name == "BuyGame")
		{
			Database.BuyGame();
			return;
		}

		// Both endless buttons start "Dojo Endless" at level 1 without playing a sound.
		if (this.name == "PlayEndless" || this.name == "ReplayEndless")
		{
			camera.Select("Loading");
			levelSettings.currentWorld = "Dojo Endless";
			levelSettings.currentLevel = 1;
			preScreen.worldToPlay = "Dojo Endless";
			preScreen.PlayLevel ();
			levelLoad = true;
			if(GameObject.FindGameObjectWithTag("Player") != null)
			{
				GameObject.Destroy(GameObject.FindGameObjectWithTag("Player"));
			}
			Instantiate(player);
			GameObject.Find("KilledEnemies").GetComponent<EnemiesKilled>().ClearValues();
			return;
		}

		if (this.name == "BackEndless")
		{
			camera.Select("PlayMenu");
			return;
		}

		// Prepares bamboo level 1, opens the comic and shows the level prize; LevelPrize must
		// exist.
		if (this.name == "NextLevel1")
		{
			levelSettings.randomized = true;
			levelSettings.currentLevel = 1;
			camera.Select("Comic");
			preScreen.worldToPlay = "1_bamboo modules";
			levelSettings.currentEnv = 1;
			preScreen.levelToPlay = 1;
			GameObject.Find("LevelPrize").GetComponent<LevelPrize>().ShowPrize();
			return;
		}

		// Undoes a pause: restores time, hides the pause camera and resumes player and enemy
		// sounds.
		if (this.name == "Resume")
		{
			Time.timeScale = 1;
			if(GameObject.Find("PauseCamera") != null)
			{
				GameObject.Find("PauseCamera").GetComponent<Camera>().enabled = false;
			}
			if(GameObject.FindGameObjectWithTag("Player") != null)
			{
				GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>().ResumeSound();
			}
			// Moving enemies are matched by the "Enemy" prefix and standing ones by "Stand"; other
			// names are skipped, and a matching object must have the matching enemy component.
			foreach(GameObject enemy in GameObject.FindGameObjectsWithTag("EnemyMove"))
			{
				if(enemy.name.StartsWith("EnemyChameleon"))
				{
					enemy.GetComponent<ChameleonEnemy>().ResumeSound();
				}
				if(enemy.name.StartsWith("EnemyBird"))
				{
					enemy.GetComponent<BirdEnemy>().ResumeSound();
				}
				if(enemy.name.StartsWith("EnemyPig"))
				{
					enemy.GetComponent<PigEnemy>().ResumeSound();
				}
				if(enemy.name.StartsWith("EnemyRat"))
				{
					enemy.GetComponent<RatEnemy>().ResumeSound();
				}
			}
			foreach(GameObject enemy in GameObject.FindGameObjectsWithTag("EnemyStand"))
			{
				if(enemy.name.StartsWith("StandChameleon"))
				{
					enemy.GetComponent<ChameleonEnemy>().ResumeSound();
				}
				if(enemy.name.StartsWith("StandBird"))
				{
					enemy.GetComponent<BirdEnemy>().ResumeSound();
				}
				if(enemy.name.StartsWith("StandPig"))
				{
					enemy.GetComponent<PigEnemy>().ResumeSound();
				}
				if(enemy.name.StartsWith("StandRat"))
				{
					enemy.GetComponent<RatEnemy>().ResumeSound();
				}
			}
			return;
		}
			
		if(this.name == "MyKitty")
		{
			if(audio != null)
			{
				PlayAudio();
			}
			camera.Select("MyKitty");
			// The stash picks where the shop's back button leads: here Home, and for MyKittyPreFox
			// it becomes BackPreFox, whose branch selects Boss1Pre.
			dataTransfer.stashNextButtonName = "Home";
			Time.timeScale = 1;
			return;
		}

		if(this.name == "MyKittyPre")
		{
			if(audio != null)
			{
				PlayAudio();
			}
			camera.Select("MyKitty");
			dataTransfer.stashNextButtonName = "BackPre";
			Time.timeScale = 1;
			return;
		}

		if(this.name == "MyKittyPreEndless")
		{
			if(audio != null)
			{
				PlayAudio();
			}
			camera.Select("MyKitty");
			dataTransfer.stashNextButtonName = "BackPreEndless";
			Time.timeScale = 1;
			return;
		}

		if(this.name == "MyKittyPreFox")
		{
			if(audio != null)
			{
				PlayAudio();
			}
			camera.Select("MyKitty");
			dataTransfer.stashNextButtonName = "BackPreFox";
			Time.timeScale = 1;
			return;
		}

		if(this.name == "MyKittyPreToad")
		{
			if(audio != null)
			{
				PlayAudio();
			}
			camera.Select("MyKitty");
			dataTransfer.stashNextButtonName = "BackPreToad";
			Time.timeScale = 1;
			return;
		}
			
		if(this.name == "MyKittyPostGame")
		{
			if(audio != null)
			{
				PlayAudio();
			}
			camera.Select("MyKitty");
			levelSettings.currentCamera = "MyKitty";
			levelSettings.ReturnToLock();
			// The post-game back button is renamed directly as well as through the stash, so it
			// becomes a Next button.
			targetBackButton.name = "Next";
			dataTransfer.stashNextButtonName = "Next";
			Time.timeScale = 1;
			return;
		}

		if(this.name == "MyKittyPostGameLast")
		{
			if(audio != null)
			{
				PlayAudio();
			}
			// On the volcano level this shows story 5 and the level select; elsewhere it opens the
			// shop with the way back set to LevelSelection.
			if(Application.loadedLevelName == "5_volcano modules")
			{
				story.Show (5);
				camera.Select("LevelSelect");
				levelSettings.currentCamera = "LevelSelect";
				GameObject.Find("Level1").GetComponent<Buttons>().LockCheck();
				GameObject.Find("Level2").GetComponent<Buttons>().LockCheck();
				GameObject.Find("Level3").GetComponent<Buttons>().LockCheck();
				GameObject.Find("Level4").GetComponent<Buttons>().LockCheck();
				GameObject.Find("Level5").GetComponent<Buttons>().LockCheck();
				if(GameObject.Find("BossButton") != null)
				{
					GameObject.Find("BossButton").GetComponent<Buttons>().LockCheck();
				}
				if(GameObject.Find("Boss1Button") != null)
				{
					GameObject.Find("Boss1Button").GetComponent<Buttons>().LockCheck();
				}
				if(GameObject.Find("Boss2Button") != null)
				{
					GameObject.Find("Boss2Button").GetComponent<Buttons>().LockCheck();
				}
				GameObject.Find("RankDisplay1").GetComponent<RankDisplay>().RankCheck();
				GameObject.Find("RankDisplay2").GetComponent<RankDisplay>().RankCheck();
				GameObject.Find("RankDisplay3").GetComponent<RankDisplay>().RankCheck();
				GameObject.Find("RankDisplay4").GetComponent<RankDisplay>().RankCheck();
				GameObject.Find("RankDisplay5").GetComponent<RankDisplay>().RankCheck();
				GameObject.Find("RankDisplay6").GetComponent<RankDisplay>().RankCheck();
			}
			else
			{
				camera.Select("MyKitty");
				levelSettings.currentCamera = "MyKitty";
				levelSettings.ReturnToLock();
				targetBackButton.name = "LevelSelection";
				dataTransfer.stashNextButtonName = "LevelSelection";
			}
			// The level's Main Camera is removed in both cases once the game view is left.
			if(GameObject.Find("Main Camera") != null)
			{
				Destroy(GameObject.Find("Main Camera"));
			}
			Time.timeScale = 1;
			return;
		}

		if(this.name == "BackPre")
		{
			if(audio != null)
			{
				PlayAudio();
			}
			camera.Select("PreGame");
			levelSettings.ReturnToLock();
			return;
		}

		if(this.name == "BackPreEndless")
		{
			if(audio != null)
			{
				PlayAudio();
			}
			camera.Select("PreGameEndless");
			levelSettings.ReturnToLock();
			return;
		}

		if(this.name == "BackPreFox")
		{
			if(audio != null)
			{
				PlayAudio();
			}
			camera.Select("Boss1Pre");
			levelSettings.ReturnToLock();
			return;
		}

		if(this.name == "BackPreToad")
		{
			if(audio != null)
			{
				PlayAudio();
			}
			camera.Select("Boss2Pre");
			levelSettings.ReturnToLock();
			return;
		}

		// Social and leaderboard names only run the common work at the top plus their own
		// DatabaseUsage call; GameCenter does nothing more.
		if(name == "Facebook")
		{
			GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage> ().PostLevelBeat ();
			return;
		}

		if(name == "FacebookEndless")
		{
			GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage> ().PostEndlessBeat ();
			return;
		}

		if(name == "Twitter")
		{
			GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage> ().PostLevelBeatTwitter ();
			return;
		}

		if(name == "TwitterEndless")
		{
			GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage> ().PostEndlessBeatTwitter ();
			return;
		}

		if(name == "GameCenter")
		{
			return;
		}

		// Fallback: any other name is passed to camera.Select as a screen name, so a button's name
		// doubles as its target screen.
		if(audio != null)
		{
			PlayAudio();
		}
		camera.Select (this.name);
		Time.timeScale = 1;
	}

	private void OnMouseOver()
	{
		if(locked)
		{
			return;
		}
		// Hover is applied only when not mid-press; locked buttons keep their locked material.
		if(!mouseClicked)
		{
			button.renderer.material = mouseOver;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Once loading finishes after a Play or Replay from this button, the new scene's Main
		// Camera becomes the game camera; until it is found, polling continues every frame.
		if (!Application.isLoadingLevel) 
		{
			if(levelLoad == true)
			{
				if(GameObject.Find("Main Camera"))
				{
					camera.gameCamera = GameObject.Find("Main Camera").camera;
					camera.audio_gameCamera = camera.gameCamera.GetComponent("AudioListener") as AudioListener;
					camera.Select("GameCamera");
					levelLoad = false;
					Time.timeScale = 1;
				}
			}
		}

		// Only the first touch is used, and every Buttons instance casts its own ray to see
		// whether it was hit.
		if (Input.touchCount > 0) 
		{
			if(camera == null)
			{
				return;
			}
			if(camera.GetCurrentCamera() == null)
			{
				return;
			}

			Ray ray = camera.GetCurrentCamera().ScreenPointToRay(Input.GetTouch(0).position);
			// An enabled pause camera is drawn on top, so its ray takes precedence.
			if(pauseCamera != null && pauseCamera.enabled == true)
			{
				ray = pauseCamera.ScreenPointToRay(Input.GetTouch(0).position);
			}

			RaycastHit hit;
			
			// Scaling the direction does not limit range; Physics.Raycast with no distance
			// argument reaches any distance.
			if (Physics.Raycast(ray.origin, ray.direction * 10, out hit)) 
			{
				if (hit.transform == transform) 
				{
					// Touch begin acts as press; touch end acts as release followed by exit, to
					// reset the material.
					if (Input.GetTouch (0).phase == TouchPhase.Began) 
					{
						//on mouse down
						OnMouseDown ();
					} 
					else if (Input.GetTouch(0).phase == TouchPhase.Ended)
					{
						//on mouse up
						OnMouseUp ();
						OnMouseExit();
					}
				} 
				else 
				{
					// A touch that hits another collider restores this button's normal look; a
					// touch that hits nothing changes nothing.
					OnMouseExit();
				}
				
			}
		}

		// Every Buttons object needs a parent, since its name is read here each frame; shop
		// buttons take the stashed name, so their next release runs that name's branch.
		if(this.transform.parent.name == "Shop" || this.transform.parent.name == "TutorialShop")
		{
			if(dataTransfer == null)
			{
				dataTransfer = GameObject.Find("DataTransfer").GetComponent<DataTransfer>();
			}
			name = dataTransfer.stashNextButtonName;
		}
	}

	/// <summary>
	/// Only level and boss button names are handled; any other name leaves lock state and material
	/// untouched.
	/// </summary>
	public void LockCheck()
	{
		if(name == "Level1" || name == "Level2" || name == "Level3" || name == "Level4" || name == "Level5" || name == "Boss1Button" || name == "Boss2Button" || name == "BossButton" || name == "Boss3Button")
		{
			// The index is a map base (Bamboo 0, Dojo 6, Midnight 11, Cave 17, Volcano 22, or 0
			// for an unknown map) plus 0 to 4 for Level1 to Level5, or 5 for a boss button.
			int numberToCheck = 0;
			if(levelSettings.currentMap == "Bamboo")
			{
				numberToCheck = 0;
			}
			if(levelSettings.currentMap == "Dojo")
			{
				numberToCheck = 6;
			}
			if(levelSettings.currentMap == "Midnight")
			{
				numberToCheck = 11;
			}
			if(levelSettings.currentMap == "Cave")
			{
				numberToCheck = 17;
			}
			if(levelSettings.currentMap == "Volcano")
			{
				numberToCheck = 22;
			}
			if(name == "Level2")
			{
				numberToCheck = numberToCheck + 1;
			}
			if(name == "Level3")
			{
				numberToCheck = numberToCheck + 2;
			}
			if(name == "Level4")
			{
				numberToCheck = numberToCheck + 3;
			}
			if(name == "Level5")
			{
				numberToCheck = numberToCheck + 4;
			}
			if(name == "Boss1Button" || name == "Boss2Button" || name == "BossButton" || name == "Boss3Button")
			{
				numberToCheck = numberToCheck + 5;
			}
			// Example: Midnight Level3 gives 11 + 2 = 13, unlocked only if the database's maximum
			// unlocked level is at least 13.
			if(numberToCheck <= GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().GetMaxLevelUnlocked())
			{
				locked = false;
				button.renderer.material = mouseExit;
			}
			else
			{	
				locked = true;
				button.renderer.material = levelLocked;
			}
		}
	}

	/// <summary>
	/// Plays every AudioSource on this object, not just the one the audio shortcut returns.
	/// </summary>
	private void PlayAudio()
	{
		foreach(AudioSource source in GetComponents<AudioSource>())
		{
			source.Play();
		}
	}
}
