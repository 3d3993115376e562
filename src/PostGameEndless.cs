/*
 * Fills the endless-mode post-game screen by asking the EndlessPostScreenNumbers on each assigned
 * object to redraw its number.
 */
using UnityEngine;

public class PostGameEndless : MonoBehaviour
{
	public GameObject scoreObject;
	public GameObject expGained;
	public GameObject creditsEarned;
	public GameObject enemiesKilled;
	public GameObject distance;
	public GameObject topScore; 
	public GameObject credits;
	public GameObject experience;

	public void ShowFinal()
	{
		// Score is drawn first, so its call to Database.EarnExpAndCreditsEndless happens before
		// credits and experience are read from Database.
		scoreObject.GetComponent<EndlessPostScreenNumbers>().ShowNumbers();

		creditsEarned.GetComponent<EndlessPostScreenNumbers>().ShowNumbers();
		distance.GetComponent<EndlessPostScreenNumbers>().ShowNumbers();

		topScore.GetComponent<EndlessPostScreenNumbers>().ShowNumbers();
		credits.GetComponent<EndlessPostScreenNumbers>().ShowNumbers();
		experience.GetComponent<EndlessPostScreenNumbers>().ShowNumbers();

		enemiesKilled.GetComponent<EndlessPostScreenNumbers>().ShowNumbers();
	}


}
