using UnityEngine;

public class OnScreenButton : MonoBehaviour {

	//Used to determine what type of on screen button this is
	public enum ButtonType
	{
		Left,
		Right,
		Up,
		Down
	}
	
	//Set the button type in the inspector
	public ButtonType buttonType;
	
	//Control the on screen button, so when it is off, it will not appear on the
	//screen
	public Camera myCamera;
	
	//These materials change when the button is pressed, this is to give the user some feedback
	public Material pressed;
	public Material released;
	
	//This is a reference to tell the player to do somehting upon touch
	private CharacterClass player;
	
	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>();
		
		// With swipe control on, the parent's camera is switched off, which hides the buttons it
		// renders.
		if(GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().GetSwypeControl())
		{
			transform.parent.camera.enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		//Make sure the camera is on
		if(myCamera.enabled)
		{
			//Check if the user has touched the screen
			if(Input.touchCount > 0)
			{
				//create a ray from where the touch is
				Ray ray = myCamera.ScreenPointToRay(Input.GetTouch(0).position);
				
				RaycastHit hit;
				
				//If we hit a collider on the same layer as this camera, the button has been "pressed"
				//when the input touch phase is began
				if(Physics.Raycast(ray.origin, ray.direction * 10, out hit))
				{
					if(hit.transform == transform)
					{
						// Moved and Stationary phases over the button change nothing, so a held
						// button stays pressed.
						if(Input.GetTouch(0).phase == TouchPhase.Began)
						{
							OnMouseDown();
						}
						else if(Input.GetTouch(0).phase == TouchPhase.Ended)
						{
							OnMouseUp();
						}
					}
					else //the touch is on another collider
					{
						OnMouseUp();
					}
				}
				else //we ended the touccontrol away from the button
				{
					OnMouseUp();
				}
			}
		}
	}
	
	/// <summary>
	/// Unity also calls this on mouse clicks on the collider, besides the touch path in Update.
	/// </summary>
	void OnMouseDown()
	{
		//Make the button appear as pressed
		if(pressed != null)
		{
			renderer.material = pressed;
		}
		
		//Tell the player the appropriate action to carry out upon the button pressed
		if(buttonType == ButtonType.Up)
		{
			player.PressUp();
		}
		
		if(buttonType == ButtonType.Down)
		{
			player.PressDown();
		}
		
		if(buttonType == ButtonType.Left)
		{
			player.PressLeft();
		}
		
		if(buttonType == ButtonType.Right)
		{
			player.PressRight();
		}
	}
	
	void OnMouseUp()
	{
		//Release the button
		if(released != null)
		{
			renderer.material = released;
		}
	}

}
