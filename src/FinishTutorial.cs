/*
 * Forwards Finish to the DatabaseUsage component on the scene object named DatabaseAccess.
 */
using UnityEngine;

public class FinishTutorial : MonoBehaviour {

    public void Finish() {
        GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().FinishTutorial();
    }
}
