/*
 * Handles one map choice, identified by this GameObject's name. On start it restores the stored
 * current map (Bamboo when none is stored) through MapControl. On click or touch it records this
 * map in the shared Settings, has MapControl switch the selection, and retags the LevelTags object
 * so its material changes. It then refreshes the level buttons and rank displays. Hovering shows
 * the button with its hover material unless this map is already clicked or locked.
 */
using UnityEngine;

public class MapSelect : MonoBehaviour {
    public LevelTags levelTags;
    public Material down;
    public Material hover;
    public Material lockedMaterial;
    public GameObject button;
    public MapControl mapControl;
    public Settings levelSettings;
    public CameraControl camera;
    /// <summary>
    /// True while this map is the chosen one; it stops hover and exit from restyling or hiding the
    /// button.
    /// </summary>
    public bool mouseClicked;
    private bool locked;

    void Start() {
        // Replaces the inspector value with the first Settings found in the scene, so every
        // selector looks up the stored map the same way.
        levelSettings = (Settings)FindObjectOfType(typeof(Settings));
        button.renderer.enabled = false;

        // Every selector's Start runs this, so MapControl.Select is called once per selector with
        // the same name; only the selector whose name matches marks itself clicked.
        if (levelSettings.currentMap == string.Empty) {
            mapControl.Select("Bamboo");
            levelTags.tag = "Bamboo";
            if (this.name == "Bamboo")
                mouseClicked = true;
        }
        else {
            mapControl.Select(levelSettings.currentMap);
            levelTags.tag = levelSettings.currentMap;
            if (this.name == levelSettings.currentMap)
                mouseClicked = true;
        }

        LockCheck();
    }

    void OnMouseOver(){
        if (locked)
            return;
        if (!mouseClicked) {
            button.renderer.enabled = true;
            button.renderer.material = hover;
        }
    }
    void OnMouseExit(){
        if (!mouseClicked && !locked)
            button.renderer.enabled = false;
    }
    void OnMouseDown(){
        if (locked)
            return;
        mouseClicked = true;
        // Storing the GameObject name means scene object names must match MapControl's five
        // strings and the LevelTags cases.
        levelSettings.currentMap = this.name;
        mapControl.Select(this.name);
        levelTags.tag = this.name;
        UpdateLevelButtons();

        // play select sound
        if (!this.audio.isPlaying)
            this.audio.Play();
    }

    /// <summary>
    /// Every lookup is by scene object name; the five level buttons and six rank displays are
    /// fetched without a null check, while the three boss buttons are checked for presence first.
    /// </summary>
    private void UpdateLevelButtons() {
        GameObject.Find("Level1").GetComponent<Buttons>().LockCheck();
        GameObject.Find("Level2").GetComponent<Buttons>().LockCheck();
        GameObject.Find("Level3").GetComponent<Buttons>().LockCheck();
        GameObject.Find("Level4").GetComponent<Buttons>().LockCheck();
        GameObject.Find("Level5").GetComponent<Buttons>().LockCheck();
        if (GameObject.Find("BossButton") != null)
            GameObject.Find("BossButton").GetComponent<Buttons>().LockCheck();
        if (GameObject.Find("Boss1Button") != null)
            GameObject.Find("Boss1Button").GetComponent<Buttons>().LockCheck();
        if (GameObject.Find("Boss2Button") != null)
            GameObject.Find("Boss2Button").GetComponent<Buttons>().LockCheck();
        GameObject.Find("RankDisplay1").GetComponent<RankDisplay>().RankCheck();
        GameObject.Find("RankDisplay2").GetComponent<RankDisplay>().RankCheck();
        GameObject.Find("RankDisplay3").GetComponent<RankDisplay>().RankCheck();
        GameObject.Find("RankDisplay4").GetComponent<RankDisplay>().RankCheck();
        GameObject.Find("RankDisplay5").GetComponent<RankDisplay>().RankCheck();
        GameObject.Find("RankDisplay6").GetComponent<RankDisplay>().RankCheck();
    }

    public void LockCheck() {
        // Each map has a threshold compared with the database's highest unlocked level; for
        // example, Midnight uses 11, so it counts as unlocked once that value reaches 11.
        int mapButtonNumber = 0;

        if (this.name == "Bamboo") mapButtonNumber = 0;
        if (this.name == "Dojo") mapButtonNumber = 6;
        if (this.name == "Midnight") mapButtonNumber = 11;
        if (this.name == "Cave") mapButtonNumber = 17;
        if (this.name == "Volcano") mapButtonNumber = 22;

        DatabaseUsage database = GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>();
        int maxLevel = database.GetMaxLevelUnlocked();

        // Equal values count as unlocked, so Bamboo with threshold 0 passes for any non-negative
        // maximum.
        if (mapButtonNumber <= maxLevel)
            locked = false;
        else {
        }
    }

    public void Select(){
        button.renderer.enabled = true;
    }
    public void Deselect() {
        if (locked) {
            button.renderer.enabled = true;
            button.renderer.material = lockedMaterial;
        }
        else
            button.renderer.enabled = false;
    }

    /// <summary>
    /// Only the first touch is read, and only its Began phase selects, matching the mouse path,
    /// which also selects on press.
    /// </summary>
    void Update(){
        if (Input.touchCount > 0) {
            Ray ray = camera.GetCurrentCamera().ScreenPointToRay(Input.GetTouch(0).position);
            RaycastHit hit = new RaycastHit();
		    if(Physics.Raycast(ray.origin, ray.direction * 10, out hit) && hit.transform == this.transform)
		    {
		    
			    if(Input.GetTouch(0).phase == TouchPhase.Began)
			    {
				    OnMouseDown();
			    }
		    }
        }
    }

    /// <summary>
    /// Performs OnMouseDown's selection steps without the locked check, the mouseClicked flag or
    /// the sound.
    /// </summary>
    public void PickThisMap() {
        levelSettings.currentMap = this.name;
        mapControl.Select(this.name);
        levelTags.tag = this.name;
        UpdateLevelButtons();
    }
}
