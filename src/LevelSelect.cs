/*
 * Turns a click or tap on a stage button into a pending game start. OnMouseUp takes the world from
 * the shared LevelTags tag and the stage from this GameObject's name, and IsThisLocked compares
 * them with the database's highest unlocked index. A tap that passes writes the level, environment
 * and randomized flag into Settings, writes the module set or boss scene and the level into
 * PreGame, and switches the view through CameraControl. For Level1 of Dojo, Midnight, Cave or
 * Volcano, the owned-game count is checked first, and when it is too low the purchase view opens
 * instead. Update shows only the boss button that belongs to the current world and forwards a
 * finished first touch over this button to OnMouseUp.
 */
using UnityEngine;
using System;
using System.Linq;

/// <summary>
/// Menu button for one stage of the world named by levelTag's tag; the GameObject name
/// ("Level1".."Level5", "BossButton", "Boss2Button", "Boss3Button") selects which stage a tap
/// starts.
/// </summary>
public class LevelSelect : MonoBehaviour
{
    /// <summary>
    /// Shared object whose tag string names the current world; OnMouseUp, Update and IsThisLocked
    /// all read it, and a tag that is none of the five world names matches no world case, leaving
    /// base index 0 in IsThisLocked.
    /// </summary>
    public LevelTags levelTag;
    public bool clicked = false;
    /// <summary>
    /// Receives randomized, currentLevel and currentEnv from a tap; whatever the inspector held is
    /// replaced in Start.
    /// </summary>
    public Settings levelSettings;
    /// <summary>
    /// Switches views by name (PreGame, Boss1Pre, Boss2Pre, Boss3Pre) and supplies the camera that
    /// Update uses to cast the touch ray.
    /// </summary>
    public CameraControl camera;
    /// <summary>
    /// Receives worldToPlay, a module-set or boss-scene name, and levelToPlay, which is 1 to 5 for
    /// normal stages and 6 for boss stages.
    /// </summary>
    public PreGame preScreen;
    /// <summary>
    /// Enabled when the owned-game count is too low for the chosen world; nothing in this class
    /// disables it again.
    /// </summary>
    public Camera buyGameCamera;
    /// <summary>
    /// Show receives the world number minus one, from Bamboo 0 to Volcano 4.
    /// </summary>
    public Story story;

    /// <summary>
    /// Unity calls Start once before this component's first Update, so the touch path there already
    /// sees the found Settings.
    /// </summary>
    void Start()
    {
        // Settings is looked up at runtime and overwrites whatever was assigned in the inspector,
        // so the field always points at the scene's single found instance.
        levelSettings = (Settings)FindObjectOfType(typeof(Settings));
    }

    /// <summary>
    /// Unity calls this when a mouse press that began on this collider is released, and Update
    /// calls it directly for touches, so both input paths share the lock check and the same writes
    /// to Settings, PreGame and the camera.
    /// </summary>
    void OnMouseUp(){
        // Locked buttons ignore taps entirely, so no settings, camera or story state changes
        // before the unlock check passes.
        if (IsThisLocked(levelTag.tag, this.name))
            return;

            // The switch keys on the GameObject name, so renaming a button in the scene silently
            // disables it: no case matches and nothing happens.
            switch(name){
                // Only Level1 checks ownership; Level2-Level5 of a paid world are reachable
                // without that check, relying on the unlock order to keep them locked.
                case "Level1":  levelSettings.randomized = true;
                                // These are set before the ownership check, so a Level1 tap on an
                                // unowned world still leaves Settings at level 1 with randomized
                                // on, while currentEnv keeps its previous value.
                                levelSettings.currentLevel = 1;
                                // The world comes from the shared LevelTags tag, which MapSelect
                                // rewrites whenever a map is picked, not from this button itself.
                                switch(levelTag.tag){
                                    // Bamboo has no ownership check, so its Level1 starts whenever
                                    // IsThisLocked allows index 0.
                                    case "Bamboo":      preScreen.worldToPlay = "1_bamboo modules";
                                                        levelSettings.currentEnv = 1;
														camera.Select("PreGame");
                                                        // Level1 is the only stage that opens the story;
                                                        // Level2 to Level5 go straight to PreGame.
                                                        story.Show(0);
                                                        break;
                                    case "Dojo":        {
                                                            // Looked up by name on every tap; if no active
                                                            // object is named DatabaseAccess, Find returns null
                                                            // and the next line throws before any start or
                                                            // purchase step runs.
                                                            GameObject database = GameObject.Find("DatabaseAccess");
                                                            // Ownership is a count: world N (Dojo=2 ..
                                                            // Volcano=5) opens when IOwnGame exceeds N-2, so
                                                            // IOwnGame 2 opens Dojo and Midnight but not Cave.
                                                            if (database.GetComponent<DatabaseUsage>().IOwnGame > 0)
                                                            {
                                                                // With IOwnGame 1 this branch runs (1 > 0), while
                                                                // the same count sends Midnight to its else branch
                                                                // because Midnight needs more than 1.
                                                                preScreen.worldToPlay = "2_dojo modules";
                                                                levelSettings.currentEnv = 2;
                                                                camera.Select("PreGame");
                                                                story.Show(1);
                                                            }
                                                            else
                                                            {
                                                                // Purchase path: the buy camera is switched on and
                                                                // every "BlockingPlane" is shown, and PreGame is
                                                                // never selected, so the player stays on this menu.
                                                                buyGameCamera.enabled = true;

                                                                // FindGameObjectsWithTag returns only active
                                                                // objects, so planes that are already inactive are
                                                                // not reached by this loop.
                                                                GameObject[] creditsPlanes = GameObject.FindGameObjectsWithTag("BlockingPlane");
                                                                foreach (GameObject plane in creditsPlanes)
                                                                {
                                                                    // Every object tagged "BlockingPlane" must carry a
                                                                    // CreditsPlane component, otherwise this line throws
                                                                    // for that plane.
                                                                    plane.GetComponent<CreditsPlane>().Show();
                                                                }

                                                            }
                                                            break;
                                                        }
                                    case "Midnight":    {
                                                            GameObject database = GameObject.Find("DatabaseAccess");
                                                            // Midnight needs IOwnGame of at least 2; below that
                                                            // it shows the same purchase view as Dojo.
                                                            if (database.GetComponent<DatabaseUsage>().IOwnGame > 1)
                                                            {
                                                                preScreen.worldToPlay = "3_midnight modules";
                                                                levelSettings.currentEnv = 3;
                                                                camera.Select("PreGame");
                                                                story.Show(2);
                                                            }
                                                            else
                                                            {
                                                                buyGameCamera.enabled = true;

                                                                GameObject[] creditsPlanes = GameObject.FindGameObjectsWithTag("BlockingPlane");
                                                                foreach (GameObject plane in creditsPlanes)
                                                                {
                                                                    plane.GetComponent<CreditsPlane>().Show();
                                                                }

                                                            }
                                                            break;
                                                        }
                                    case "Cave":        {
                                                            GameObject database = GameObject.Find("DatabaseAccess");
                                                            // Cave needs IOwnGame of at least 3.
                                                            if (database.GetComponent<DatabaseUsage>().IOwnGame > 2)
                                                            {
                                                                preScreen.worldToPlay = "4_cave modules";
                                                                levelSettings.currentEnv = 4;
                                                                camera.Select("PreGame");
                                                                story.Show(3);
                                                            }
                                                            else
                                                            {
                                                                buyGameCamera.enabled = true;

                                                                GameObject[] creditsPlanes = GameObject.FindGameObjectsWithTag("BlockingPlane");
                                                                foreach (GameObject plane in creditsPlanes)
                                                                {
                                                                    plane.GetComponent<CreditsPlane>().Show();
                                                                }
                                                            }
                                                            break;
                                                        }
                                    case "Volcano":     {
                                                            GameObject database = GameObject.Find("DatabaseAccess");
                                                            // Volcano needs IOwnGame of at least 4, the highest
                                                            // threshold here, so any count above 4 behaves the
                                                            // same as 4.
                                                            if (database.GetComponent<DatabaseUsage>().IOwnGame > 3)
                                                            {
                                                                preScreen.worldToPlay = "5_volcano modules";
                                                                levelSettings.currentEnv = 5;
                                                                camera.Select("PreGame");
                                                                story.Show(4);
                                                            }
                                                            else
                                                            {
                                                                buyGameCamera.enabled = true;

                                                                GameObject[] creditsPlanes = GameObject.FindGameObjectsWithTag("BlockingPlane");
                                                                foreach (GameObject plane in creditsPlanes)
                                                                {
                                                                    plane.GetComponent<CreditsPlane>().Show();
                                                                }
                                                            }
                                                            break;
                                                        }
                                }
                                // Runs even when the purchase prompt was shown instead, so
                                // levelToPlay can read 1 while worldToPlay still holds the
                                // previous world.
                                preScreen.levelToPlay = 1;
                                break;
                // Level2 to Level5 share one pattern: set randomized and currentLevel, map the
                // world to its module set and environment, select PreGame, then set levelToPlay;
                // IsThisLocked is their only gate.
                case "Level2": levelSettings.randomized = true;
                               levelSettings.currentLevel = 2;
                               switch(levelTag.tag){
                                    // The world mapping is the same for every level: Bamboo, Dojo,
                                    // Midnight, Cave and Volcano get module sets 1 to 5, and
                                    // currentEnv equals the leading digit of the module name.
                                    case "Bamboo":      preScreen.worldToPlay = "1_bamboo modules";
                                                        levelSettings.currentEnv = 1;
														camera.Select("PreGame");
                                                        break;
                                    case "Dojo":        preScreen.worldToPlay = "2_dojo modules";
                                                        levelSettings.currentEnv = 2;
														camera.Select("PreGame");
                                                        break;
                                    case "Midnight":    preScreen.worldToPlay = "3_midnight modules";
                                                        levelSettings.currentEnv = 3;
														camera.Select("PreGame");
                                                        break;
                                    case "Cave":        preScreen.worldToPlay = "4_cave modules";
                                                        levelSettings.currentEnv = 4;
														camera.Select("PreGame");
                                                        break;
                                    case "Volcano":     preScreen.worldToPlay = "5_volcano modules";
                                                        levelSettings.currentEnv = 5;
														camera.Select("PreGame");
                                                        break;
                                }
                                // Set after the world switch, so an unmatched tag still records
                                // level 2 in PreGame while worldToPlay and currentEnv keep earlier
                                // values and the view does not change.
                                preScreen.levelToPlay = 2;
                                break;
                // IsThisLocked gives this button base + 2, for example Dojo Level3 is 6 + 2 = 8.
                case "Level3": levelSettings.randomized = true;
                               levelSettings.currentLevel = 3;
							   switch(levelTag.tag){
                                    case "Bamboo":      preScreen.worldToPlay = "1_bamboo modules";
                                                        levelSettings.currentEnv = 1;
														camera.Select("PreGame");
                                                        break;
                                    case "Dojo":        preScreen.worldToPlay = "2_dojo modules";
                                                        levelSettings.currentEnv = 2;
														camera.Select("PreGame");
                                                        break;
                                    case "Midnight":    preScreen.worldToPlay = "3_midnight modules";
                                                        levelSettings.currentEnv = 3;
														camera.Select("PreGame");
                                                        break;
                                    case "Cave":        preScreen.worldToPlay = "4_cave modules";
                                                        levelSettings.currentEnv = 4;
														camera.Select("PreGame");
                                                        break;
                                    case "Volcano":     preScreen.worldToPlay = "5_volcano modules";
                                                        levelSettings.currentEnv = 5;
														camera.Select("PreGame");
                                                        break;
                                }
                                preScreen.levelToPlay = 3;
                                break;
                // IsThisLocked gives this button base + 3, for example Volcano Level4 is 22 + 3 =
                // 25.
                case "Level4": levelSettings.randomized = true;
                               levelSettings.currentLevel = 4;
							    switch(levelTag.tag){
                                    case "Bamboo":      preScreen.worldToPlay = "1_bamboo modules";
                                                        levelSettings.currentEnv = 1;
														camera.Select("PreGame");
                                                        break;
                                    case "Dojo":        preScreen.worldToPlay = "2_dojo modules";
                                                        levelSettings.currentEnv = 2;
														camera.Select("PreGame");
                                                        break;
                                    case "Midnight":    preScreen.worldToPlay = "3_midnight modules";
                                                        levelSettings.currentEnv = 3;
														camera.Select("PreGame");
                                                        break;
                                    case "Cave":        preScreen.worldToPlay = "4_cave modules";
                                                        levelSettings.currentEnv = 4;
														camera.Select("PreGame");
                                                        break;
                                    case "Volcano":     preScreen.worldToPlay = "5_volcano modules";
                                                        levelSettings.currentEnv = 5;
														camera.Select("PreGame");
                                                        break;
                                }
                                preScreen.levelToPlay = 4;
                                break;
                // Level5 is the highest normal stage at base + 4, so Bamboo Level5 is 4 and Cave
                // Level5 is 21.
                case "Level5": levelSettings.randomized = true;
                               levelSettings.currentLevel = 5;
							   switch(levelTag.tag){
                                    case "Bamboo":      preScreen.worldToPlay = "1_bamboo modules";
                                                        levelSettings.currentEnv = 1;
														camera.Select("PreGame");
                                                        break;
                                    case "Dojo":        preScreen.worldToPlay = "2_dojo modules";
                                                        levelSettings.currentEnv = 2;
														camera.Select("PreGame");
                                                        break;
                                    case "Midnight":    preScreen.worldToPlay = "3_midnight modules";
                                                        levelSettings.currentEnv = 3;
														camera.Select("PreGame");
                                                        break;
                                    case "Cave":        preScreen.worldToPlay = "4_cave modules";
                                                        levelSettings.currentEnv = 4;
														camera.Select("PreGame");
                                                        break;
                                    case "Volcano":     preScreen.worldToPlay = "5_volcano modules";
                                                        levelSettings.currentEnv = 5;
														camera.Select("PreGame");
                                                        break;
                                }
                                preScreen.levelToPlay = 5;
                                break;
                // Boss stages are level 6 in both Settings and PreGame; randomized is left as the
                // last level button set it.
                case "BossButton":  levelSettings.currentLevel = 6;
                                    // All boss buttons get base + 5 in IsThisLocked, so the Bamboo
                                    // boss is 5, the Midnight boss is 16 and the Volcano boss is
                                    // 27.
                                    preScreen.levelToPlay = 6;
                                    // Each boss button reacts only in its own world (Bamboo,
                                    // Midnight, Volcano); elsewhere it just sets level 6 without
                                    // changing scene or camera.
                                    switch(levelTag.tag){
                                        // Boss stages get their own pre-screen view and a scene
                                        // name instead of a module set; the Bamboo boss keeps
                                        // environment 1.
                                        case "Bamboo":      camera.Select("Boss1Pre");
                                                            preScreen.worldToPlay = "Boss1Scene";
                                                            levelSettings.currentEnv = 1;
                                                            break;
                                    }
                                            break;
                // Boss2Button acts only in Midnight, giving environment 3, view Boss2Pre and scene
                // Boss2Scene.
                case "Boss2Button":  levelSettings.currentLevel = 6;
                                    preScreen.levelToPlay = 6;
                                    switch(levelTag.tag){
                                        case "Midnight":
                                                            camera.Select("Boss2Pre");
                                                            preScreen.worldToPlay = "Boss2Scene";
                                                            levelSettings.currentEnv = 3;
                                                            break;
                                    }
                                            break;
                // Boss3Button acts only in Volcano, giving environment 5, view Boss3Pre and scene
                // Boss3Scene.
                case "Boss3Button":  levelSettings.currentLevel = 6;
                                    preScreen.levelToPlay = 6;
                                    switch(levelTag.tag){
                                        case "Volcano":     
                                                            camera.Select("Boss3Pre");
                                                            preScreen.worldToPlay = "Boss3Scene";
                                                            levelSettings.currentEnv = 5;
                                                            break;
                                    }
                                            break;
            }
    }

    // Update is called once per frame
    void Update(){
        // Runs every frame so boss-button visibility follows the world tag as soon as the map
        // changes; only the matching boss button keeps renderer and collider on.
        string world = levelTag.tag;
        // Every instance runs this switch, but only boss-button names are matched, so Level1 to
        // Level5 keep whatever renderer and collider state the scene gave them; an unknown world
        // tag changes nothing.
        switch (world) {
            // Bamboo turns BossButton on and turns Boss2Button and Boss3Button off.
            case "Bamboo":  if (this.name == "BossButton")
                            {
                                // The collider is toggled with the renderer so a hidden boss
                                // button cannot be hit by the raycast below.
                                this.renderer.enabled = true;
                                this.collider.enabled = true;
                            }
                            if (this.name == "Boss2Button")
                            {
                                this.renderer.enabled = false;
                                this.collider.enabled = false;
                            }
                            if (this.name == "Boss3Button")
                            {
                                this.renderer.enabled = false;
                                this.collider.enabled = false;
                            }
                            break;
            // Dojo hides all three boss buttons, as Cave does below, so those worlds offer no boss
            // entry and their disabled colliders receive no mouse events.
            case "Dojo":    if (this.name == "BossButton")
                            {
                                this.renderer.enabled = false;
                                this.collider.enabled = false;
                            }
                            if (this.name == "Boss2Button")
                            {
                                this.renderer.enabled = false;
                                this.collider.enabled = false;
                            }
                            if (this.name == "Boss3Button")
                            {
                                this.renderer.enabled = false;
                                this.collider.enabled = false;
                            }
                            break;
            // Midnight shows only Boss2Button.
            case "Midnight":if (this.name == "BossButton")
                            {
                                this.renderer.enabled = false;
                                this.collider.enabled = false;
                            }
                            if (this.name == "Boss2Button")
                            {
                                this.renderer.enabled = true;
                                this.collider.enabled = true;
                            }
                            if (this.name == "Boss3Button")
                            {
                                this.renderer.enabled = false;
                                this.collider.enabled = false;
                            }
                            break;
            case "Cave":    if (this.name == "BossButton")
                            {
                                this.renderer.enabled = false;
                                this.collider.enabled = false;
                            }
                            if (this.name == "Boss2Button")
                            {
                                this.renderer.enabled = false;
                                this.collider.enabled = false;
                            }
                            if (this.name == "Boss3Button")
                            {
                                this.renderer.enabled = false;
                                this.collider.enabled = false;
                            }
                            break;
            // Volcano shows only Boss3Button; across the five worlds at most one boss button is
            // visible at a time.
            case "Volcano": if (this.name == "BossButton")
                            {
                                this.renderer.enabled = false;
                                this.collider.enabled = false;
                            }
                            if (this.name == "Boss2Button")
                            {
                                this.renderer.enabled = false;
                                this.collider.enabled = false;
                            }
                            if (this.name == "Boss3Button")
                            {
                                this.renderer.enabled = true;
                                this.collider.enabled = true;
                            }
                            break;
        }
        // Touch path for mobile: only the first touch counts, and the tap fires when that touch
        // ends over this button, matching the mouse-up behaviour.
        if (Input.touchCount > 0) {
            // The ray is cast from whichever camera CameraControl reports as current, so taps are
            // tested against the view the player is seeing.
            Ray ray = camera.GetCurrentCamera().ScreenPointToRay(Input.GetTouch(0).position);
            RaycastHit hit = new RaycastHit();
		    // ray.direction is normalised, so scaling it by 10 does not limit distance; Raycast
		    // here has no maximum distance, and only the nearest hit is compared.
		    if(Physics.Raycast(ray.origin, ray.direction * 10, out hit) && hit.transform == this.transform)
		    {
		    
			    // Only the Ended phase fires, and only if the ray still hits this button on that
			    // frame, so a finger that slides off before lifting starts nothing.
			    if(Input.GetTouch(0).phase == TouchPhase.Ended)
			    {
				    // Goes through the same lock check as a mouse release, so locked buttons also
				    // ignore touches.
				    OnMouseUp();
			    }
		    }
        }
    }

    /// <summary>
    /// Maps a world and button to a flat stage index and compares it with the highest unlocked
    /// index; locked means the index is above that value.
    /// </summary>
    private bool IsThisLocked(string world, string level) {
        // Stays 0 for Bamboo and for any unrecognised world tag.
        int levelButtonNumber = 0;

        // World base offsets are 0, 6, 11, 17, 22, and a boss button adds 5; e.g. Midnight Level3
        // is 11 + 2 = 13 and unlocks once the max reaches 13.
        if (world == "Bamboo") levelButtonNumber = 0;
        // Worlds are not evenly spaced: Dojo Boss (6+5=11) shares an index with Midnight Level1,
        // and Cave Boss (17+5=22) shares one with Volcano Level1.
        if (world == "Dojo") levelButtonNumber = 6;
        if (world == "Midnight") levelButtonNumber = 11;
        if (world == "Cave") levelButtonNumber = 17;
        if (world == "Volcano") levelButtonNumber = 22;

        // Level1 adds nothing, so in Cave (base 17) Level1 to Level5 are 17 to 21 and the boss is
        // 22.
        if (level == "Level2") levelButtonNumber += 1;
        if (level == "Level3") levelButtonNumber += 2;
        if (level == "Level4") levelButtonNumber += 3;
        if (level == "Level5") levelButtonNumber += 4;
        // An unknown button name adds nothing and is treated as the world's first stage.
        if (level == "BossButton" || level == "Boss2Button" || level == "Boss3Button") levelButtonNumber += 5;

        // Looked up on every call, which means on every tap; an absent DatabaseAccess makes this
        // line throw.
        DatabaseUsage database = GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>();
        // The highest unlocked index is queried on each call rather than stored in this component.
        int maxLevel = database.GetMaxLevelUnlocked();

        // The comparison is inclusive: with maxLevel 13, Midnight Level3 (13) is open and Midnight
        // Level4 (14) is locked.
        if (levelButtonNumber <= maxLevel)
            return false;
        else
            return true;
    }
}
