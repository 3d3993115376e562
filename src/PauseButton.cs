/*
 * Toggles game pause from a touch on this object: Update casts a ray from the first touch through
 * myCamera, and a touch that begins on this object calls OnMouseDown, which flips Time.timeScale
 * between 0 and 1. Pausing or resuming also shows or hides the object named PauseCamera and pauses
 * or resumes sound on the player-tagged object and on moving and standing enemies. The pressed and
 * released materials only mark the button's touch state.
 */
using UnityEngine;

public class PauseButton : MonoBehaviour
{

	public Material pressed;
	public Material released;
	public Camera myCamera;

	void Update()
	{
		// Only the first touch is read, and only while myCamera is enabled, so input is ignored
		// whenever that camera is off.
		if(Input.touchCount > 0 && myCamera.enabled)
		{
			Ray ray = myCamera.ScreenPointToRay (Input.GetTouch(0).position);
						
			RaycastHit hit;
						
			if( Physics.Raycast(ray.origin, ray.direction * 10, out hit))
			{
				// A hit on any other collider restores the released look; a ray that hits nothing
				// leaves the material as it was.
				if(hit.transform == this.transform)
				{
					// Touches in the Moved or Stationary phases change nothing, so pause toggles
					// once per touch, on its Began phase.
					if(Input.GetTouch(0).phase == TouchPhase.Began)
					{
						OnMouseDown();
					}
					else if(Input.GetTouch(0).phase == TouchPhase.Ended)
					{
						OnMouseUp();
						OnMouseExit();
					}
				}
				else
				{
					OnMouseExit();
				}
			}
		}
	}

	void OnMouseUp()
	{
		renderer.material = released;
	}

	void OnMouseExit()
	{
		renderer.material = released;
	}



	void OnMouseDown()
	{
		renderer.material = pressed;
		// Only a timeScale of exactly 0 counts as paused; any other value, such as 0.5, is treated
		// as running and set to 0.
		if (Time.timeScale == 0)
		{
			Time.timeScale = 1;
			if (GameObject.Find ("PauseCamera") != null)
			{
				GameObject.Find ("PauseCamera").GetComponent <Camera> ().enabled = false;
			}

			if (GameObject.FindGameObjectWithTag("Player") != null)
			{
				GameObject.FindGameObjectWithTag("Player").GetComponent <CharacterClass>().ResumeSound();
			}

			// Moving enemies are found by the EnemyMove tag with names starting "Enemy", standing
			// ones by EnemyStand with names starting "Stand"; the name prefix picks which
			// component's sound is resumed.
			GameObject[] objects = GameObject.FindGameObjectsWithTag("EnemyMove");

			// Enemies are matched by the start of their object name, so a cloned "(Clone)" enemy
			// is matched too; a renamed one keeps its sound running.
			foreach (GameObject g in objects)
			{
				if(g.name.StartsWith("EnemyChameleon"))
					g.GetComponent <ChameleonEnemy>().ResumeSound();

				if(g.name.StartsWith("EnemyBird"))
					g.GetComponent <BirdEnemy>().ResumeSound();
				
				if(g.name.StartsWith("EnemyPig"))
					g.GetComponent <PigEnemy>().ResumeSound();
				
				if(g.name.StartsWith("EnemyRat"))
					g.GetComponent <RatEnemy>().ResumeSound();
				
			}

			objects = GameObject.FindGameObjectsWithTag("EnemyStand");
			
			foreach (GameObject g in objects)
			{
				if(g.name.StartsWith("StandChameleon"))
					g.GetComponent <ChameleonEnemy>().ResumeSound();
				
				if(g.name.StartsWith("StandBird"))
					g.GetComponent <BirdEnemy>().ResumeSound();
				
				if(g.name.StartsWith("StandPig"))
					g.GetComponent <PigEnemy>().ResumeSound();
				
				if(g.name.StartsWith("StandRat"))
					g.GetComponent <RatEnemy>().ResumeSound();
			}


		}
		else
		{
			Time.timeScale = 0;
			if (GameObject.Find ("PauseCamera") != null)
			{
				GameObject.Find ("PauseCamera").GetComponent <Camera> ().enabled = true;
			}

			if (GameObject.FindGameObjectWithTag("Player") != null)
			{
				GameObject.FindGameObjectWithTag("Player").GetComponent <CharacterClass>().PauseSound();
			}

			GameObject[] objects = GameObject.FindGameObjectsWithTag ("EnemyMove");
			
			foreach (GameObject g in objects)
			{
				if(g.name.StartsWith("EnemyChameleon"))
					g.GetComponent <ChameleonEnemy>().PauseSound();
				
				if(g.name.StartsWith("EnemyBird"))
					g.GetComponent <BirdEnemy>().PauseSound();
				
				if(g.name.StartsWith("EnemyPig"))
					g.GetComponent <PigEnemy>().PauseSound();
				
				if(g.name.StartsWith("EnemyRat"))
					g.GetComponent <RatEnemy>().PauseSound();
				
			}

			objects = GameObject.FindGameObjectsWithTag("EnemyStand");
			
			foreach (GameObject g in objects)
			{
				if(g.name.StartsWith("StandChameleon"))
					g.GetComponent <ChameleonEnemy>().PauseSound();
				
				if(g.name.StartsWith("StandBird"))
					g.GetComponent <BirdEnemy>().PauseSound();
				
				if(g.name.StartsWith("StandPig"))
					g.GetComponent <PigEnemy>().PauseSound();
				
				if(g.name.StartsWith("StandRat"))
					g.GetComponent <RatEnemy>().PauseSound();
			}

		}
	}
}
