/*
 * Shows a rank badge for one level slot on the current map. The object's name picks the slot and
 * the map picks a base index, then the database's unlock count and completion percentage decide
 * visibility and which of three materials is shown. Start runs the check once, and RankCheck is
 * public so it can be re-run.
 */
using UnityEngine;

public class RankDisplay : MonoBehaviour {

    public Material pupil;
    public Material fighter;
    public Material master;

    private Settings levelSettings;
    private DatabaseUsage database;


	// Use this for initialization
	void Start () {

        levelSettings = GameObject.Find("Settings").GetComponent<Settings>();
        database = GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>();

        RankCheck();
	}

    public void RankCheck()
    {
        // Each map gets a contiguous block of indexes: Bamboo 0–5, Dojo 6–10, Midnight 11–16, Cave
        // 17–21 and Volcano 22–26. An unmatched map name keeps 0.
        int start = 0;

        if (levelSettings.currentMap == "Bamboo") { start = 0; }
        if (levelSettings.currentMap == "Dojo") { start = 6; }
        if (levelSettings.currentMap == "Midnight") { start = 11; }
        if (levelSettings.currentMap == "Cave") { start = 17; }
        if (levelSettings.currentMap == "Volcano") { start = 22; }

        if (name == "RankDisplay1")
        {
            start += 0;
        }
        else if (name == "RankDisplay2")
        {
            start += 1;
        }
        else if (name == "RankDisplay3")
        {
            start += 2;
        }
        else if (name == "RankDisplay4")
        {
            start += 3;
        }
        else if (name == "RankDisplay5")
        {
            start += 4;
        }
        else if (name == "RankDisplay6")
        {
            // Only Bamboo and Midnight have a sixth slot. For example, Midnight with RankDisplay6
            // gives 11 + 5 = 16.
            if (levelSettings.currentMap == "Bamboo" || levelSettings.currentMap == "Midnight")
            {
                start += 5;
            }
            else
            {
                renderer.enabled = false;
                return;
            }
        }
        else
        {
            renderer.enabled = false;
            return;
        }

        // Index 27 is past Volcano's last level, 26.
        if (start >= 27)
        {
            renderer.enabled = false;
            return;
        }

        if (start < database.GetMaxLevelUnlocked())
        {
            // Below 65 shows pupil, 65 up to 95 shows fighter, and 95 and above shows master.
            if (database.GetPercentage(start) < 65)
            {
                renderer.material = pupil;
            }
            else if (database.GetPercentage(start) < 95)
            {
                renderer.material = fighter;
            }
            else
            {
                renderer.material = master;
            }
            renderer.enabled = true;
        }
        else
        {
            renderer.enabled = false;
        }

        // This runs after the unlock check, so a level at 0 percent is hidden even when unlocked.
        if (database.GetPercentage(start) == 0)
        {
            renderer.enabled = false;
        }
    }
}
