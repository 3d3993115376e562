/*
 * Draws the top score, credits and experience before an endless run through each object's
 * EndlessPostScreenNumbers.
 */
using UnityEngine;

public class PreEndless : MonoBehaviour
{
	public GameObject topScore; 
	public GameObject credits;
	public GameObject experience;

	public void ShowFinal()
	{
		topScore.GetComponent<EndlessPostScreenNumbers>().ShowNumbers();
		credits.GetComponent<EndlessPostScreenNumbers>().ShowNumbers();
		experience.GetComponent<EndlessPostScreenNumbers>().ShowNumbers();
	}


}
