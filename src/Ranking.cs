/*
 * Shows a rank badge that follows whichever camera is active and is re-evaluated every frame.
 * Before a game it reflects the stored rank of the current level. After a game it shows the rank
 * earned by the live score against the level's maximum experience.
 */
using UnityEngine;

public class Ranking : MonoBehaviour {

    public Material dead;
    public Material ninja;
    public Material expert;
    public Material master;

    private DatabaseUsage Database;

    public Camera preGameCamera;
    public Camera postGameCamera;
	

	// Use this for initialization
	void Start () 
    {
        Database = GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>();
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (preGameCamera != null && preGameCamera.enabled)
        {
            // Rank 0 hides the badge, and ranks 1–3 map to ninja, expert and master. Any other
            // value leaves the renderer as it was.
            if (Database.GetCurrentLevelRank() == 0)
            {
                renderer.enabled = false;
            }
            else if (Database.GetCurrentLevelRank() == 1)
            {
                renderer.enabled = true;
                renderer.material = ninja;
            }
            else if (Database.GetCurrentLevelRank() == 2)
            {
                renderer.enabled = true;
                renderer.material = expert;
            }
            else if (Database.GetCurrentLevelRank() == 3)
            {
                renderer.enabled = true;
                renderer.material = master;
            }
        }

        // This is checked after the pre-game block, so if both cameras are enabled the post-game
        // result wins.
        if (postGameCamera != null && postGameCamera.enabled)
        {
            renderer.enabled = true;

            float score = GameObject.Find("ScoreDisplay").GetComponent<ScoreDisplay>().GetScore();
            // Because score is a float this yields a fraction. For example, 700 of 1000 gives 0.7,
            // which picks expert.
            float percentage = score / Database.GetMaxExp();
            if (percentage < 0.65f)
            {
                renderer.material = ninja;
            }
            else if (percentage < 0.95f)
            {
                renderer.material = expert;
            }
            else
            {
                renderer.material = master;
            }
        }
    }
}
