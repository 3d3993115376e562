using UnityEngine;

public class ShowCredits : MonoBehaviour {
	public GameObject credits;
	public GameObject experience;
	public GameObject tutorialEarnedCredits;

	/// <summary>
	/// Earned-credit tiles exist only in the tutorial, so the null check skips them elsewhere;
	/// credits and experience always run and need both fields set.
	/// </summary>
	public void ShowFinal() {
		// If we're in the tutorial we need to show earned credits
		if(tutorialEarnedCredits != null) {
			tutorialEarnedCredits.GetComponent<PostScreenNumbers>().ShowNumbers();
		}
		credits.GetComponent<EndlessPostScreenNumbers>().ShowNumbers();
		experience.GetComponent<EndlessPostScreenNumbers>().ShowNumbers();
	}
}
