using UnityEngine;

/// <summary>
/// Shows the credits earned once a stage is finished.
/// </summary>
public class PostScreen : MonoBehaviour
{
	//  Sets up the post game screen using preset post game number objects

	// used for the post game score in that stage.
	public GameObject creditsEarned;
	
	public void ShowFinal()
	{
		creditsEarned.GetComponent<PostScreenNumbers>().ShowNumbers();
	}


}
