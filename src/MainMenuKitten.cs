using UnityEngine;

public class MainMenuKitten : MonoBehaviour {
    public int levelUnlock; // which level needs to be unlocked in order for this kitten to appear

    public Camera myCamera;
    private DatabaseUsage database;
    private Vector3 startPos;

	// Use this for initialization
	void Start () {
        startPos = transform.position;
        Check();
	}
	
	// Update is called once per frame
	void Update () {
        // A new random clip starts only when the previous one ends and only while this menu camera
        // is on.
        if (myCamera.enabled)
            if (!animation.isPlaying) {
                // Random.Range with ints excludes the maximum, so values 0-5 cover all six clips.
                int randomAnimation = Random.Range(0,6); // there are 6 animations
                switch (randomAnimation){
                    case 0:     animation.Play("Balance");
                                break;
                    case 1:     animation.Play("Bounce");
                                break;
                    case 2:     animation.Play("Flip");
                                break;
                    case 3:     animation.Play("Freedom");
                                break;
                    case 4:     animation.Play("Scratch");
                                break;
                    case 5:     animation.Play("Spin");
                                break;
                }
            }
	}

    public void Check() {
        if (database == null)
            database = GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>();

        // Skipping at 0 leaves the kitten where it is until a later Check call sees real data.
        if (database.GetMaxLevelUnlocked() == 0)    // if maxlevel is 0, the database was 
            return;                                 // probably not initialized yet

        if (database.GetMaxLevelUnlocked() < levelUnlock)
            transform.position = new Vector3(-100,-100,-100);
        else
            transform.position = startPos;
    }
}
