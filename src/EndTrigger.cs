/*
 * Ends the level the first time the player, standing or sliding, enters the trigger. It calls
 * ScoreDisplay.EndLevel, lowers the end flag and holds it down, and plays this object's sound if
 * it has one and sounds are on.
 */
using UnityEngine;

public class EndTrigger : MonoBehaviour {

	bool triggered = false;

	void OnTriggerEnter(Collider other) 
	{
		if(other.tag == "Player" || other.tag == "SlidingPlayer")
		{
			if(triggered)
				return;
			
			triggered = true;

			//pass info about the score to the next level
			GameObject.Find("ScoreDisplay").GetComponent<ScoreDisplay>().EndLevel();
			GameObject endFlag = GameObject.FindGameObjectWithTag("EndFlag");
			endFlag.animation["FlagsDown"].wrapMode = WrapMode.ClampForever;
			endFlag.animation.Play("FlagsDown");	
			if(audio != null)
			{
				if(GameObject.Find("Settings").GetComponent<Settings>().soundsPlay)
					audio.Play();
			}

		}
		
	}
}
