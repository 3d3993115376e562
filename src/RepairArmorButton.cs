/*
 * Armor repair button. Pressing shows the pressed material, and releasing calls
 * Settings.RepairArmor and restores the normal one. Update hides the button once armor reaches the
 * database maximum, shows it when armor is owned, and raycasts the first touch from the active
 * camera to feed the same press and release handlers.
 */
using UnityEngine;

public class RepairArmorButton : MonoBehaviour 
{
	public Material normal;
	public Material pressed;

	public CameraControl cameraControl;

	private Settings settings;
	public Camera myCamera;

	private DatabaseUsage database;


	// Use this for initialization
	void Start () 
	{
		settings = GameObject.Find("Settings").GetComponent<Settings>();
		database = GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>();
	}
	
	void OnMouseDown()
	{
		renderer.material = pressed;
	}

	void OnMouseUp()
	{
		settings.RepairArmor();
		renderer.material = normal;
	}

	void OnMouseExit()
	{
		renderer.material = normal;
	}




	// Update is called once per frame
	void Update () 
	{
		if (myCamera.enabled)
		{
			// If armor is below the maximum but not owned, visibility stays as it was last frame.
			if (settings.GetArmor() >= database.GetMaxArmor())
			{
				renderer.enabled = false;
			}
			else if (database.IOwnArmor())
			{
				renderer.enabled = true;
			}
		}


		if (Input.touchCount > 0)
		{
			Ray ray;
			
			if (cameraControl.GetCurrentCamera() != null)
			{
				ray = cameraControl.GetCurrentCamera().ScreenPointToRay(Input.GetTouch(0).position);
			}
			else
			{
				ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
			}
			
			RaycastHit hit;
			
			if (Physics.Raycast(ray.origin, ray.direction * 10, out hit))
			{
				if (hit.transform == transform)
				{
					// A touch that begins and ends over the button repairs once, and other phases
					// do nothing.
					if (Input.GetTouch(0).phase == TouchPhase.Began)
					{
						OnMouseDown();
					}
					else if (Input.GetTouch(0).phase == TouchPhase.Ended)
					{
						OnMouseUp();
						OnMouseExit();
					}
				}
				else
				{
					// A ray hitting another collider resets the pressed look, while a ray hitting
					// nothing leaves it unchanged.
					OnMouseExit();
				}
			}
		}
	}
}
