/*
 * Switches the game between its screens, each of which is a camera paired with its own audio
 * listener, in response to a screen name passed to Select. Every switch first calls ResetCamera to
 * turn off all screen cameras, their listeners and their buttons. It then turns on the chosen
 * pair, and finally enables the buttons on whatever camera GetCurrentCamera reports as showing.
 * Along the way Select rebuilds the player object, removes gameplay controllers and helper
 * cameras, triggers result screens and ads, and restarts menu music. The Settings reference cached
 * in Start is used by every Select call, so Start must run first.
 */
using UnityEngine;

/// <summary>
/// Each screen has a Camera field and an audio_ AudioListener field of the same name, and both are
/// switched on and off together. ResetCamera touches every one of these fields except the
/// gameCamera pair without a null check, so they must all be assigned.
/// </summary>
public class CameraControl : MonoBehaviour {
	
	// Main menu cameras
	public Camera home;
	public Camera credits;
	public Camera levelSelect;
	public Camera myKitty;
	public Camera shopTutorial;
	public Camera options;
	
	// Gameplay cameras
	public Camera postGame;
	public Camera postGameFail;
	public Camera playMenu;
	public Camera preGame;
	public Camera gameCamera;
	
	// Endless cameras
	public Camera preGameEndless;
	public Camera postGameEndless;
	
	// Tutorial cameras 
	public Camera postGameTutorial;
	public Camera postGameTutorialFail;
	
	// Boss 1 cameras
	public Camera boss1Pre;
	public Camera boss2Pre;
	public Camera boss1Post;
	public Camera boss2Post;	
	
	public Camera endGame; 
	public Camera postGameLast;
	
	public Camera controlsCamera;
	public Camera loadingCamera;
	
	// Main menu cameras
	public AudioListener audio_home;
	public AudioListener audio_credits;
	public AudioListener audio_levelSelect;
	public AudioListener audio_myKitty;
	public AudioListener audio_shopTutorial;
	public AudioListener audio_options;
	
	// Gameplay cameras
	public AudioListener audio_postGame;
	public AudioListener audio_postGameFail;
	
	public AudioListener audio_playMenu;
	public AudioListener audio_preGame;
	public AudioListener audio_gameCamera;
	
	// Endless cameras
	public AudioListener audio_preGameEndless;
	public AudioListener audio_postGameEndless;
	
	// Tutorial cameras 
	public AudioListener audio_postGameTutorial;
	public AudioListener audio_postGameTutorialFail;
	
	// Boss 1 cameras
	public AudioListener audio_boss1Pre;
	public AudioListener audio_boss2Pre;
	public AudioListener audio_boss1Post;
	public AudioListener audio_boss2Post;		
	
	public AudioListener audio_endGame; 
	public AudioListener audio_postGameLast;
	
	public AudioListener audio_controlsCamera;
	public AudioListener audio_loadingCamera;
	
	/// <summary>
	/// The last camera that Select assigned explicitly. GetCurrentCamera returns it only when none
	/// of the cameras it checks is enabled, which is how gameCamera and loadingCamera are reported.
	/// </summary>
	public Camera current;
	
	/// <summary>
	/// Makes each post-game screen call ShowFinal only once. Example: Select("PostGame") twice in a
	/// row shows the results once; a following Select("Home") clears the flag, so the next PostGame
	/// shows them again.
	/// </summary>
	private bool setPostGame;
	
	/// <summary>
	/// Prefab that is instantiated each time the game returns to a menu or result screen, after any
	/// object tagged Player has been destroyed.
	/// </summary>
	public GameObject player;
	
	/// <summary>
	/// Cached in Start from the object named Settings; Select calls SetSoundVolume on it on every
	/// switch.
	/// </summary>
	private Settings levelSettings;
	
	/// <summary>
	/// Its Check is called only when the PostGameFail screen is opened.
	/// </summary>
	public SkipBoss skipBossButton;
	
	/// <summary>
	/// Category selected when BuyCoins opens the shop after its tutorial has already been seen.
	/// </summary>
	public EquipmentButtons creditsTab;
	
	/// <summary>
	/// Only UpdateMapSelection uses these four maps, picking one of them by the name of the loaded
	/// scene.
	/// </summary>
	public MapSelect dojoMap;
	public MapSelect midnightMap;
	public MapSelect caveMap;
	public MapSelect volcanoMap;
	// Use this for initialization
	void Start () {
		// Start makes home the active screen and sets current to match, so GetCurrentCamera has a
		// valid fallback before any Select call.
		current = home;
		
		// Main menu cameras
		home.enabled = true;
		credits.enabled = false;
		levelSelect.enabled = false;
		myKitty.enabled = false;
		options.enabled = false;
		
		// Gameplay cameras
		postGame.enabled = false;
		playMenu.enabled = false;
		preGame.enabled = false;
		
		// Endless cameras
		preGameEndless.enabled = false;
		postGameEndless.enabled = false;
		
		// Tutorial cameras 
		postGameTutorial.enabled = false;
		postGameTutorialFail.enabled = false;	
		
		postGameLast.enabled = false;
		
		// Main menu cameras
		audio_home.enabled = true;
		audio_credits.enabled = false;
		audio_levelSelect.enabled = false;
		audio_myKitty.enabled = false;
		audio_options.enabled = false;
		
		// Gameplay cameras
		audio_postGame.enabled = false;
		audio_playMenu.enabled = false;
		audio_preGame.enabled = false;
		
		// Endless cameras
		audio_preGameEndless.enabled = false;
		audio_postGameEndless.enabled = false;
		
		// Tutorial cameras 
		audio_postGameTutorial.enabled = false;
		audio_postGameFail.enabled = false;
		audio_postGameTutorialFail.enabled = false;	
		
		audio_postGameLast.enabled = false;
		
		// gameCamera may be unassigned, so it is skipped when null; its listener is only touched
		// when the camera exists.
		if(gameCamera != null){
			gameCamera.enabled = false;
			audio_gameCamera.enabled = false;
		}
		
		// Select depends on this lookup, so a Select call that runs before Start fails at
		// levelSettings.SetSoundVolume.
		levelSettings = GameObject.Find("Settings").GetComponent<Settings>();
	}
	
	/// <summary>
	/// Entry point for every screen change: chosen is a screen name such as "Home" or "Boss1Post".
	/// A name that matches no case still runs the shared steps before and after the switch, leaving
	/// the cameras as they were apart from the button refresh.
	/// </summary>
	public void Select(string chosen){
		// Any name other than the five post-game screens that use setPostGame clears the flag, so
		// their results are shown again the next time one of them is opened.
		if(chosen != "PostGame" && chosen != "PostGameEndless" && chosen != "PostGameLast" && chosen != "Boss1Post" && chosen != "Boss2Post") {
			setPostGame = false;			
		}		
		
		// Restarts menu music on any screen except Loading and GameCamera, and only when it is
		// stopped and more than 20 seconds have passed since startup. Example: at 15 seconds
		// nothing happens; at 25 seconds with the music stopped, it starts playing.
		if(chosen != "Loading" && chosen != "GameCamera" && !GameObject.Find ("MenuMusic").audio.isPlaying && Time.realtimeSinceStartup > 20) {
			GameObject.Find ("MenuMusic").audio.Play();
		}
		
		// Sound volume is reapplied on every switch, whatever screen is chosen.
		levelSettings.SetSoundVolume();
		
		// Every object tagged WorldName is refreshed before the switch, whatever screen is chosen.
		foreach(GameObject n in GameObject.FindGameObjectsWithTag("WorldName")){
			n.GetComponent<WorldName>().SetToWorld();
		}
		
		switch(chosen) {
			// Returning home clears leftover gameplay objects before the home camera is shown: the
			// Main Camera is destroyed, helper cameras are disabled, the player is rebuilt and the
			// scene controller is removed.
			case "Home":
				if(GameObject.Find ("Main Camera") != null){
					Destroy(GameObject.Find ("Main Camera"));
				}
				if(GameObject.Find ("GUICamera") != null){
					GameObject.Find ("GUICamera").GetComponent<Camera>().enabled = false;
				}
				if(GameObject.Find ("ControlCamera") != null){
					GameObject.Find ("ControlCamera").GetComponent<Camera>().enabled = false;
				}
				
				// Setup mr. player in main menu
				if(GameObject.FindGameObjectWithTag ("Player") != null){
					Destroy(GameObject.FindGameObjectWithTag ("Player"));
				}
				// Destroy takes effect at the end of the frame, so the old and the new player both
				// exist for the rest of this frame. FindGameObjectWithTag returns a single object,
				// so only one existing player is removed per call.
				Instantiate(player);
				
				
				// Clean out the scene controller
				if(GameObject.Find ("SceneController") != null) {
					Destroy (GameObject.Find ("SceneController"));
				}
				
				if(GameObject.Find ("PauseCamera") != null) {
					GameObject.Find ("PauseCamera").GetComponent<Camera>().enabled = false;
				}
				
				// Each main menu kitten runs its Check again each time home is shown.
				foreach(GameObject m in GameObject.FindGameObjectsWithTag("MainMenuKitten")){
					m.GetComponent<MainMenuKitten>().Check ();
				}
				
				
				// ResetCamera turns off every screen, including home, so it must run before the
				// chosen camera and listener are enabled or they would be switched off again.
				ResetCamera();
				current = home;
				home.enabled = true;
				audio_home.enabled = true;
				
				
				
				break;
				
			// Credits and Options only swap cameras; no objects are created or removed.
			case "Credits":
				ResetCamera();
				current = credits;
				credits.enabled = true;
				audio_credits.enabled = true;
				break;	
				
			// Same cleanup as Home, except that the main menu kittens are not checked.
			case "LevelSelect":
				if(GameObject.Find ("Main Camera") != null){
					Destroy(GameObject.Find ("Main Camera"));
				}
				if(GameObject.Find ("GUICamera") != null){
					GameObject.Find ("GUICamera").GetComponent<Camera>().enabled = false;
				}
				if(GameObject.Find ("ControlCamera") != null){
					GameObject.Find ("ControlCamera").GetComponent<Camera>().enabled = false;
				}
				
				// Setup mr. player in main menu
				if(GameObject.FindGameObjectWithTag ("Player") != null){
					Destroy(GameObject.FindGameObjectWithTag ("Player"));
				}
				Instantiate(player);
				
				
				// Clean out the scene controller
				if(GameObject.Find ("SceneController") != null) {
					Destroy (GameObject.Find ("SceneController"));
				}
				
				if(GameObject.Find ("PauseCamera") != null) {
					GameObject.Find ("PauseCamera").GetComponent<Camera>().enabled = false;
				}
				
				ResetCamera();
				current = levelSelect;
				levelSelect.enabled = true;
				audio_levelSelect.enabled = true;
				break;	
				
			case "Options":
				ResetCamera();
				current = options;
				options.enabled = true;
				audio_options.enabled = true;
				break;	
				
			// The first visit shows the shop tutorial instead of the shop and records that it was
			// seen, so later visits open the shop directly.
			case "MyKitty":
				
				if(!GameObject.Find ("DatabaseAccess").GetComponent<DatabaseUsage>().HasSeenShopTutorial()){
					ResetCamera();
					current = shopTutorial;
					shopTutorial.enabled = true;
					audio_shopTutorial.enabled = true;
					
					GameObject.Find ("DatabaseAccess").GetComponent<DatabaseUsage>().SeeShopTutorial();
				} else {
					Settings s = GameObject.Find ("Settings").GetComponent<Settings>();
					
					// Opens the first equipment category with any item flag set, in this order:
					// armor, skins, claws, swords, staves, twins. If no flag is set, no category
					// is selected and the shop opens with its current selection.
					if(s.darkArmor || s.dragonArmor || s.samuraiArmor || s.shadowArmor){
						GameObject.Find ("Armor").GetComponent<EquipmentButtons>().SelectThisCategory();					
					} else if(s.skin1 || s.skin2 || s.skin3 || s.skin4){
						GameObject.Find ("Skins").GetComponent<EquipmentButtons>().SelectThisCategory();						
					} else if(s.claw1 || s.claw2 || s.claw3 ||s.claw4){
						GameObject.Find ("Claws").GetComponent<EquipmentButtons>().SelectThisCategory();
					} else if(s.swords1 || s.swords2 || s.swords3 ||s.swords4){
						GameObject.Find ("Swords").GetComponent<EquipmentButtons>().SelectThisCategory();
					} else if(s.staves1 || s.staves2 || s.staves3 ||s.staves4){
						GameObject.Find ("Staves").GetComponent<EquipmentButtons>().SelectThisCategory();
					} else if(s.twins1 || s.twins2 || s.twins3 ||s.twins4){
						GameObject.Find ("Twins").GetComponent<EquipmentButtons>().SelectThisCategory();
					}
					
					ResetCamera();
					current = myKitty;
					myKitty.enabled = true;
					audio_myKitty.enabled = true;
				}
				break;	
				
			// Same tutorial gate as MyKitty, but once the tutorial has been seen the shop opens on
			// the creditsTab category.
			case "BuyCoins":
				// Buy armor
				if(!GameObject.Find ("DatabaseAccess").GetComponent<DatabaseUsage>().HasSeenShopTutorial()){
					ResetCamera();
					current = shopTutorial;
					shopTutorial.enabled = true;
					audio_shopTutorial.enabled = true;
					
					GameObject.Find ("DatabaseAccess").GetComponent<DatabaseUsage>().SeeShopTutorial();
				} else {
					creditsTab.SelectThisCategory();
					
					ResetCamera();
					current = myKitty;
					myKitty.enabled = true;
					audio_myKitty.enabled = true;
				}
				break;	
				
			case "PlayMenu":
				ResetCamera();
				current = playMenu;
				playMenu.enabled = true;
				audio_playMenu.enabled = true;
				break;	
				
			// SetSpeed(false) runs once for each SpeedButton found. With three buttons it is
			// called three times; with none, the speed setting is left unchanged.
			case "PreGame":
				GameObject.Find ("PreGame").GetComponent<PreGame>().ShowPreNumbers();
				
				foreach(GameObject s in GameObject.FindGameObjectsWithTag("SpeedButton")){
					s.GetComponent<SpeedButton>().Reset();
					GameObject.Find ("Settings").GetComponent<Settings>().SetSpeed(false);
	 			}
				
				ResetCamera();
				current = preGame;
				preGame.enabled = true;
				audio_preGame.enabled = true;				
				break;	
				
			// Shows the results through setPostGame, cleans up gameplay objects, rebuilds the
			// player and then asks DatabaseUsage to try showing an ad.
			case "PostGame":
				
				if(!setPostGame) {
					setPostGame = true;
					GameObject.Find ("PostGame").GetComponent<PostScreen>().ShowFinal();
				}
				

				
				if(GameObject.Find ("Main Camera") != null){
					Destroy(GameObject.Find ("Main Camera"));
				}
				if(GameObject.Find ("GUICamera") != null){
					GameObject.Find ("GUICamera").GetComponent<Camera>().enabled = false;
				}
				if(GameObject.Find ("ControlCamera") != null){
					GameObject.Find ("ControlCamera").GetComponent<Camera>().enabled = false;
				}
				
				// Setup mr. player in main menu
				if(GameObject.FindGameObjectWithTag ("Player") != null){
					Destroy(GameObject.FindGameObjectWithTag ("Player"));
				}
				Instantiate(player);
				
				
				// Clean out the scene controller
				if(GameObject.Find ("SceneController") != null) {
					Destroy (GameObject.Find ("SceneController"));
				}
				
				
				ResetCamera();
				current = postGame;
				postGame.enabled = true;
				audio_postGame.enabled = true;
				
				GameObject.Find ("DatabaseAccess").GetComponent<DatabaseUsage>().AttemptDisplayAd();
				break;	
				
			// With gameCamera unassigned this case does nothing, so the previous screen stays
			// enabled. When gameCamera is set, GetCurrentCamera returns it through the current
			// fallback, because it is not in that method's checks.
			case "GameCamera":
				if(gameCamera != null){ 
					ResetCamera();
					current = gameCamera;
					gameCamera.enabled = true;
					audio_gameCamera.enabled = true;
				}		
				break;	
				
			// current keeps its old value here; the button step after the switch still finds
			// postGameFail because GetCurrentCamera checks enabled flags before falling back to
			// current.
			case "PostGameFail":
				
				if(GameObject.Find ("Main Camera") != null){
					Destroy(GameObject.Find ("Main Camera"));
				}
				
				// Each BlockingPlane is shown and then given a delayed hide with 0.5 as the delay.
				foreach(GameObject b in GameObject.FindGameObjectsWithTag ("BlockingPlane")){
					b.GetComponent<CreditsPlane>().Show();
					b.GetComponent<CreditsPlane>().HideDelayed(.5f);
				}
				
				// Setup mr. player in main menu
				if(GameObject.FindGameObjectWithTag ("Player") != null){
					Destroy(GameObject.FindGameObjectWithTag ("Player"));
				}
				Instantiate(player);
				
				// The skip-boss button runs its Check each time a failed game is shown.
				skipBossButton.Check();
				
				ResetCamera();			
				postGameFail.enabled = true;
				audio_postGameFail.enabled = true;
				
				// Play the failure sound immediately
				postGameFail.GetComponent<PostFail>().PlayFailSound();
				
				
				
				// Helper cameras and the scene controller are handled after the fail screen is
				// enabled; this does not matter because none of them is one of this class's screen
				// cameras.
				if(GameObject.Find ("GUICamera") != null){
					GameObject.Find ("GUICamera").GetComponent<Camera>().enabled = false;
				}
				if(GameObject.Find ("ControlCamera") != null){
					GameObject.Find ("ControlCamera").GetComponent<Camera>().enabled = false;
				}
				// Clean out the scene controller
				if(GameObject.Find ("SceneController") != null) {
					Destroy (GameObject.Find ("SceneController"));
				}
				
				GameObject.Find ("DatabaseAccess").GetComponent<DatabaseUsage>().AttemptDisplayAd();
				break;	
				
			// Endless pregame always calls ShowFinal, with no setPostGame guard, and resets speed
			// buttons the same way PreGame does.
			case "PreGameEndless":				
				
				GameObject.Find ("Endless Pregame").GetComponent<PreEndless>().ShowFinal();
				
				
				// Setup mr. player in main menu
				if(GameObject.FindGameObjectWithTag ("Player") != null){
					Destroy(GameObject.FindGameObjectWithTag ("Player"));
				}
				Instantiate(player);
				
				foreach(GameObject s in GameObject.FindGameObjectsWithTag("SpeedButton")){
					s.GetComponent<SpeedButton>().Reset();
					GameObject.Find ("Settings").GetComponent<Settings>().SetSpeed(false);
	 			}
				
				ResetCamera();
				preGameEndless.enabled = true;
				audio_preGameEndless.enabled = true;
				break;	
				
			// Here the Main Camera is destroyed before the guarded ShowFinal; the rest mirrors
			// PostGame, except that current is not updated.
			case "PostGameEndless":
				
				if(GameObject.Find ("Main Camera") != null){
					Destroy(GameObject.Find ("Main Camera"));
				}
				
				if(!setPostGame) {
					setPostGame = true;
					GameObject.Find ("Endless Postgame").GetComponent<PostGameEndless>().ShowFinal();
				}
				
				// Setup mr. player in main menu
				if(GameObject.FindGameObjectWithTag ("Player") != null){
					Destroy(GameObject.FindGameObjectWithTag ("Player"));
				}
				Instantiate(player);
				
				ResetCamera();
				postGameEndless.enabled = true;
				audio_postGameEndless.enabled = true;
				
				if(GameObject.Find ("GUICamera") != null){
					GameObject.Find ("GUICamera").GetComponent<Camera>().enabled = false;
				}
				if(GameObject.Find ("ControlCamera") != null){
					GameObject.Find ("ControlCamera").GetComponent<Camera>().enabled = false;
				}
				// Clean out the scene controller
				if(GameObject.Find ("SceneController") != null) {
					Destroy (GameObject.Find ("SceneController"));
				}
				
				GameObject.Find ("DatabaseAccess").GetComponent<DatabaseUsage>().AttemptDisplayAd();
				break;	
				
			// Finishing the tutorial calls Finish on the tutorial screen and then LockCheck on the
			// LevelSelect and Infinite buttons, before any cleanup. ShowFinal is not guarded by
			// setPostGame, so it runs each time this case is selected.
			case "PostGameTutorial":
				
				GameObject.Find ("Tutorial Postgame").GetComponent<ShowCredits>().ShowFinal();
				
				GameObject.Find ("Tutorial Postgame").GetComponent<FinishTutorial>().Finish();
				GameObject.Find ("LevelSelect").GetComponent<Buttons>().LockCheck();
				GameObject.Find ("Infinite").GetComponent<Buttons>().LockCheck();
				
				if(GameObject.Find ("Main Camera") != null){
					Destroy(GameObject.Find ("Main Camera"));
				}
				
				// Setup mr. player in main menu
				if(GameObject.FindGameObjectWithTag ("Player") != null){
					Destroy(GameObject.FindGameObjectWithTag ("Player"));
				}
				Instantiate(player);
				
				ResetCamera();
				postGameTutorial.enabled = true;
				audio_postGameTutorial.enabled = true;
				
				if(GameObject.Find ("GUICamera") != null){
					GameObject.Find ("GUICamera").GetComponent<Camera>().enabled = false;
				}
				if(GameObject.Find ("ControlCamera") != null){
					GameObject.Find ("ControlCamera").GetComponent<Camera>().enabled = false;
				}
				// Clean out the scene controller
				if(GameObject.Find ("SceneController") != null) {
					Destroy (GameObject.Find ("SceneController"));
				}
				
				GameObject.Find ("DatabaseAccess").GetComponent<DatabaseUsage>().AttemptDisplayAd();
				break;	
				
			// Same cleanup as PostGameTutorial, but without Finish, LockCheck or the ad attempt.
			case "PostGameTutorialFail":
				// Destroy postgame lines
				if(GameObject.Find ("Main Camera") != null){
					Destroy(GameObject.Find ("Main Camera"));
				}
				
				// Show credits and bonus coin
				GameObject.Find ("Tutorial PostgameFail").GetComponent<ShowCredits>().ShowFinal();
				
				// Setup mr. player in main menu
				if(GameObject.FindGameObjectWithTag ("Player") != null){
					Destroy(GameObject.FindGameObjectWithTag ("Player"));
				}
				Instantiate(player);
				
				ResetCamera();
				postGameTutorialFail.enabled = true;
				audio_postGameTutorialFail.enabled = true;
				
				if(GameObject.Find ("GUICamera") != null){
					GameObject.Find ("GUICamera").GetComponent<Camera>().enabled = false;
				}
				if(GameObject.Find ("ControlCamera") != null){
					GameObject.Find ("ControlCamera").GetComponent<Camera>().enabled = false;
				}
				// Clean out the scene controller
				if(GameObject.Find ("SceneController") != null) {
					Destroy (GameObject.Find ("SceneController"));
				}
				
				break;	
				
			// Boss pregame screens call ShowFinal on their own pregame object, reset speed buttons
			// and rebuild the player.
			case "Boss1Pre":
				GameObject.Find ("Boss 1 Pregame").GetComponent<BossPre>().ShowFinal();
				
				foreach(GameObject s in GameObject.FindGameObjectsWithTag("SpeedButton")){
					s.GetComponent<SpeedButton>().Reset();
					GameObject.Find ("Settings").GetComponent<Settings>().SetSpeed(false);
	 			}
				
				// Setup mr. player in main menu
				if(GameObject.FindGameObjectWithTag ("Player") != null){
					Destroy(GameObject.FindGameObjectWithTag ("Player"));
				}
				Instantiate(player);
				
				ResetCamera();
				boss1Pre.enabled = true;
				audio_boss1Pre.enabled = true;				
				break;	
				
			// Same steps as Boss1Pre, but the speed buttons are reset before ShowFinal rather than
			// after.
			case "Boss2Pre":
				foreach(GameObject s in GameObject.FindGameObjectsWithTag("SpeedButton")){
					s.GetComponent<SpeedButton>().Reset();
					GameObject.Find ("Settings").GetComponent<Settings>().SetSpeed(false);
	 			}
				GameObject.Find ("Boss 2 Pregame").GetComponent<BossPre>().ShowFinal();
				
				// Setup mr. player in main menu
				if(GameObject.FindGameObjectWithTag ("Player") != null){
					Destroy(GameObject.FindGameObjectWithTag ("Player"));
				}
				Instantiate(player);
				
				ResetCamera();
				boss2Pre.enabled = true;
				audio_boss2Pre.enabled = true;
				
				break;	
				
			// Boss result screens remove BossController instead of SceneController, and call
			// UpdateMapSelection to pick a map based on the boss scene that was just played.
			case "Boss1Post":
				if(GameObject.Find ("Main Camera") != null){
					Destroy(GameObject.Find ("Main Camera"));
				}
				
				if(!setPostGame) {
					setPostGame = true;
					GameObject.Find ("Boss 1 Postgame").GetComponent<PostScreen>().ShowFinal();
				}
				
				// UpdateMapSelection runs on every Boss1Post selection, even when setPostGame has
				// already suppressed ShowFinal.
				UpdateMapSelection();
				
				// Setup mr. player in main menu
				if(GameObject.FindGameObjectWithTag ("Player") != null){
					Destroy(GameObject.FindGameObjectWithTag ("Player"));
				}
				Instantiate(player);
				
				ResetCamera();
				boss1Post.enabled = true;
				audio_boss1Post.enabled = true;
				
				if(GameObject.Find ("GUICamera") != null){
					GameObject.Find ("GUICamera").GetComponent<Camera>().enabled = false;
				}
				if(GameObject.Find ("ControlCamera") != null){
					GameObject.Find ("ControlCamera").GetComponent<Camera>().enabled = false;
				}
				
				// Clean out the boss controller
				if(GameObject.Find ("BossController") != null) {
					Destroy (GameObject.Find ("BossController"));
				}
				
				GameObject.Find ("DatabaseAccess").GetComponent<DatabaseUsage>().AttemptDisplayAd();
				break;	
				
			// Mirrors Boss1Post with the Boss 2 objects; the PostScreen is looked up under the
			// name "Boss 2 PostGame".
			case "Boss2Post":
				if(GameObject.Find ("Main Camera") != null){
					Destroy(GameObject.Find ("Main Camera"));
				}
				
				if(!setPostGame) {
					setPostGame = true;
					GameObject.Find ("Boss 2 PostGame").GetComponent<PostScreen>().ShowFinal();
				}
				
				UpdateMapSelection();
				
				// Setup mr. player in main menu
				if(GameObject.FindGameObjectWithTag ("Player") != null){
					Destroy(GameObject.FindGameObjectWithTag ("Player"));
				}
				Instantiate(player);
				
				ResetCamera();
				boss2Post.enabled = true;
				audio_boss2Post.enabled = true;
				
				if(GameObject.Find ("GUICamera") != null){
					GameObject.Find ("GUICamera").GetComponent<Camera>().enabled = false;
				}
				if(GameObject.Find ("ControlCamera") != null){
					GameObject.Find ("ControlCamera").GetComponent<Camera>().enabled = false;
				}
				
				// Clean out the boss controller
				if(GameObject.Find ("BossController") != null) {
					Destroy (GameObject.Find ("BossController"));
				}
				
				GameObject.Find ("DatabaseAccess").GetComponent<DatabaseUsage>().AttemptDisplayAd();
				break;	
				
			// EndGame only swaps cameras, plays the fail sound and disables the helper cameras.
			// The player, Main Camera and controllers are left as they are.
			case "EndGame":
				ResetCamera();
				endGame.enabled = true;
				audio_endGame.enabled = true;
				
				// Play the failure sound immediately
				endGame.GetComponent<PostFail>().PlayFailSound();
				
				if(GameObject.Find ("GUICamera") != null){
					GameObject.Find ("GUICamera").GetComponent<Camera>().enabled = false;
				}
				if(GameObject.Find ("ControlCamera") != null){
					GameObject.Find ("ControlCamera").GetComponent<Camera>().enabled = false;
				}
				break;		

			// Final post-game screen: shows the results once through setPostGame, updates the map
			// selection, rebuilds the player and tries to show an ad.
			case "PostGameLast":
				if(GameObject.Find ("Main Camera") != null){
					Destroy(GameObject.Find ("Main Camera"));
				}
				if(!setPostGame) {
					setPostGame = true;
					GameObject.Find ("PostGameLast").GetComponent<PostScreen>().ShowFinal();
				}
				
				UpdateMapSelection();
				
				if(GameObject.Find ("GUICamera") != null){
					GameObject.Find ("GUICamera").GetComponent<Camera>().enabled = false;
				}
				if(GameObject.Find ("ControlCamera") != null){
					GameObject.Find ("ControlCamera").GetComponent<Camera>().enabled = false;
				}
				
				// Setup mr. player in main menu
				if(GameObject.FindGameObjectWithTag ("Player") != null){
					Destroy(GameObject.FindGameObjectWithTag ("Player"));
				}
				Instantiate(player);
				
				ResetCamera();
				postGameLast.enabled = true;
				audio_postGameLast.enabled = true;
				
				GameObject.Find ("DatabaseAccess").GetComponent<DatabaseUsage>().AttemptDisplayAd();
				break;		

			// current is set before ResetCamera, which is fine because ResetCamera never changes
			// current.
			case "Control":
				current = controlsCamera;
				ResetCamera();
				controlsCamera.enabled = true;
				audio_controlsCamera.enabled = true;
				break;	

			// The music is stopped here, and the restart check near the top of Select skips
			// Loading, so the music stays off for this call. loadingCamera is reported later
			// through the current fallback.
			case "Loading":
				GameObject.Find ("MenuMusic").audio.Stop ();
				current = loadingCamera;
				ResetCamera();
				loadingCamera.enabled = true;
				audio_loadingCamera.enabled = true;
				break;	
		}
		
		// Enables the buttons on the camera
		if(GetCurrentCamera() != null && GetCurrentCamera().GetComponent<ButtonController>() != null){
			GetCurrentCamera().GetComponent<ButtonController>().EnableButtons();	
		}
	}
	
	// Disables all the buttons, cameras and audio listeners
	void ResetCamera () {
		
		
		// Disable button components from the camera
		home.GetComponent<ButtonController>().DisableButtons();
		// GetComponent returns null when a camera has no ButtonController, which would throw here.
		// Every camera in this list therefore needs one; gameCamera is not in the list.
		credits.GetComponent<ButtonController>().DisableButtons();
		myKitty.GetComponent<ButtonController>().DisableButtons();
		shopTutorial.GetComponent<ButtonController>().DisableButtons();
		options.GetComponent<ButtonController>().DisableButtons();

		postGame.GetComponent<ButtonController>().DisableButtons();
		postGameFail.GetComponent<ButtonController>().DisableButtons();
		playMenu.GetComponent<ButtonController>().DisableButtons();
		preGame.GetComponent<ButtonController>().DisableButtons();

		preGameEndless.GetComponent<ButtonController>().DisableButtons();
		postGameEndless.GetComponent<ButtonController>().DisableButtons();

		postGameTutorial.GetComponent<ButtonController>().DisableButtons();
		postGameTutorialFail.GetComponent<ButtonController>().DisableButtons();

		boss1Pre.GetComponent<ButtonController>().DisableButtons();
		boss2Pre.GetComponent<ButtonController>().DisableButtons();
		boss1Post.GetComponent<ButtonController>().DisableButtons();
		boss2Post.GetComponent<ButtonController>().DisableButtons();

		endGame.GetComponent<ButtonController>().DisableButtons();
		postGameLast.GetComponent<ButtonController>().DisableButtons();
		
		loadingCamera.GetComponent<ButtonController>().DisableButtons();
		levelSelect.GetComponent<ButtonController>().DisableButtons();
		controlsCamera.GetComponent<ButtonController>().DisableButtons();

		// After these assignments, no screen camera is enabled until the calling case enables its
		// chosen one.
		home.enabled = false;
		credits.enabled = false;
		levelSelect.enabled = false;
		myKitty.enabled = false;
		shopTutorial.enabled = false;
		options.enabled = false;
		
		postGame.enabled = false;
		postGameFail.enabled = false;
		playMenu.enabled = false;
		preGame.enabled = false;
		
		preGameEndless.enabled = false;
		postGameEndless.enabled = false;

		postGameTutorial.enabled = false;
		postGameTutorialFail.enabled = false;

		boss1Pre.enabled = false;
		boss2Pre.enabled = false;
		boss1Post.enabled = false;
		boss2Post.enabled = false;

		endGame.enabled = false; 
		postGameLast.enabled = false;
		
		controlsCamera.enabled = false;
		loadingCamera.enabled = false;
		
		// Listeners are switched off together with their cameras, so once the caller enables its
		// pair exactly one listener from this class is active.
		audio_home.enabled = false;
		audio_credits.enabled = false;
		audio_levelSelect.enabled = false;
		audio_myKitty.enabled = false;
		audio_shopTutorial.enabled = false;
		audio_options.enabled = false;
		audio_postGame.enabled = false;
		audio_playMenu.enabled = false;
		audio_preGame.enabled = false;
		audio_preGameEndless.enabled = false;
		audio_postGameEndless.enabled = false;
		audio_postGameTutorial.enabled = false;
		audio_postGameFail.enabled = false;
		audio_postGameTutorialFail.enabled = false;
		audio_boss1Post.enabled = false;
		audio_boss1Pre.enabled = false;
		audio_boss2Post.enabled = false;
		audio_boss2Pre.enabled = false;
		audio_endGame.enabled = false; 
		audio_postGameLast.enabled = false;
		audio_controlsCamera.enabled = false;
		audio_loadingCamera.enabled = false;
		
		// gameCamera is optional, just as in Start.
		if(gameCamera != null){
			gameCamera.enabled = false;
			audio_gameCamera.enabled = false;
		}
	}

	/// <summary>
	/// Works out which screen is showing from the cameras' enabled flags rather than from current.
	/// Because ResetCamera leaves at most one camera on, the order of the checks only matters if
	/// something else enables a camera.
	/// </summary>
	public Camera GetCurrentCamera(){
		// Unity's == null is also true for a destroyed object, so this returns null when home is
		// unassigned or has been destroyed.
		if(home == null){
			return null;
		}
		if(home.enabled) {
			return home;
		} else if(credits.enabled){
			return credits;
		} else if(levelSelect.enabled){
			return levelSelect;
		} else if(myKitty.enabled){
			return myKitty;
		} else if(shopTutorial.enabled){
			return shopTutorial;
		} else if(options.enabled){
			return options;
		} else if(postGame.enabled){
			return postGame;
		} else if (postGameFail.enabled){
			return postGameFail;
		} else if (playMenu.enabled){
			return playMenu;
		} else if(preGame.enabled){
			return preGame;
		} else if (preGameEndless.enabled){
			return preGameEndless;
		} else if (postGameEndless.enabled){
			return postGameEndless;
		} else if (postGameTutorial.enabled) {
			return postGameTutorial;
		} else if (postGameTutorialFail.enabled) {
			return postGameTutorialFail;
		} else if (boss1Pre.enabled) {
			return boss1Pre;
		} else if (boss2Pre.enabled) {
			return boss2Pre;
		} else if (boss1Post.enabled) {
			return boss1Post;
		} else if (boss2Post.enabled) {
			return boss2Post;
		} else if (endGame.enabled) {
			return endGame;
		} else if (postGameLast.enabled) {
			return postGameLast;
		} else if (controlsCamera.enabled) {
			return controlsCamera;
		}  else {
			return current;
		}
	}

	/// <summary>
	/// Picks the map that matches the scene that just ended: Boss1Scene selects dojoMap, "2_dojo
	/// modules" selects midnightMap, Boss2Scene selects caveMap and "4_cave modules" selects
	/// volcanoMap. Any other scene name selects nothing.
	/// </summary>
	private void UpdateMapSelection (){
		switch (Application.loadedLevelName){
			case "Boss1Scene":
				dojoMap.PickThisMap();
			break;
				
			case "2_dojo modules":
				midnightMap.PickThisMap();
			break;
				
			case "Boss2Scene":
				caveMap.PickThisMap();
			break;
				
			case "4_cave modules":
				volcanoMap.PickThisMap();
			break;
		}
	}
}
