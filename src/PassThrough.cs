using UnityEngine;

public class PassThrough : MonoBehaviour {

	int count = 0;
	
	// Update is called once per frame
	void Update () {

		count++;
		
		// Loads the menu on the second Update, after one full frame has run. The equality test
		// requests the load only once.
		if(count == 2)
		{
			Application.LoadLevel("MenuScreen");
		}
	}
}
