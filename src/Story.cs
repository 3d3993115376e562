/*
 * Shows a story sequence as a series of materials on this object. ID picks the sequence, and each
 * tap or click advances one picture. Past the last picture the sequence is closed and the blocking
 * planes are released.
 */
using UnityEngine;

public class Story : MonoBehaviour {

	public Material[] world1Story;
	public Material[] world2Story;
	public Material[] world3Story;
	public Material[] world4Story;
	public Material[] world5Story;
	public Material[] endgame;
	public Camera myCamera;
	
	private bool isShowing;
	/// <summary>
	/// count is the index of the next picture to show, and ID picks the sequence: 0 to 4 for the
	/// worlds, 5 for the endgame.
	/// </summary>
	private int count;
	private int ID;
	
	// Update is called once per frame
	void Update () 
	{
		if(isShowing == true)
		   if(Input.touchCount > 0)
		   {
			  if(Input.GetTouch(0).phase == TouchPhase.Ended)
				  NextPic();
		   }
	}
	
	void OnMouseUp()
	{
		NextPic();
	}
	
	void NextPic()
	{
		// With three pictures in world1Story, Show displays picture 0 and sets count to 1. Two
		// taps show pictures 1 and 2, and a third tap finds count 3 and hides. An ID outside 0 to
		// 5 changes no material but still advances count.
		if(ID == 0)
		{
			if(count >= world1Story.Length)
			{
				Hide();
				return;
			}
			renderer.material = world1Story[count];
		}
		else if(ID == 1)	
		{
			if(count >= world2Story.Length)
			{
				Hide();
				return;
			}
			renderer.material = world2Story[count];
		}
		else if(ID == 2)
		{
			if(count >= world3Story.Length)
			{
				Hide();
				return;
			}
			renderer.material = world3Story[count];
		}
		else if(ID == 3)
		{
			if(count >= world4Story.Length)
			{
				Hide();
				return;
			}
			renderer.material = world4Story[count];
		}
		else if(ID == 4)
		{
			if(count >= world5Story.Length)
			{
				Hide();
				return;
			}
			renderer.material = world5Story[count];
		}
		else if(ID == 5)
		{
			if(count >= endgame.Length)
			{
				Hide();
				return;
			}
			renderer.material = endgame[count];
		}
		
		count ++;
	}
	
	/// <summary>
	/// Resets count and shows the first picture right away, then enables the camera and the
	/// blocking planes that sit behind the story.
	/// </summary>
	public void Show(int newID)
	{
		ID = newID;
		count = 0;
		NextPic();
		
		isShowing = true;
		myCamera.enabled = true;
		
		GameObject [] planes = GameObject.FindGameObjectsWithTag("BlockingPlane");
		
		for(int i = 0; i < planes.Length; i++)
			planes[i].GetComponent<CreditsPlane>().Show();
	}
	
	/// <summary>
	/// The blocking planes are released half a second after the camera turns off.
	/// </summary>
	void Hide()
	{
		isShowing = false;
		myCamera.enabled = false;
		
		GameObject [] planes = GameObject.FindGameObjectsWithTag("BlockingPlane");
		
		for(int i = 0; i < planes.Length; i++)
			planes[i].GetComponent<CreditsPlane>().HideDelayed(0.5f);
	}
}
