/*
 * Shows the end-screen figures by asking the credits and high-score objects to display their
 * numbers.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class BossPre : MonoBehaviour {
	
	public GameObject credits;
	public GameObject experience;
	public GameObject highScore;
	public GameObject maxExp;
	public GameObject expEarned;

	public void ShowFinal()
	{
		credits.GetComponent<EndlessPostScreenNumbers>().ShowNumbers();
		highScore.GetComponent<PreGameNumbers>().ShowNumbers();

	}
}
