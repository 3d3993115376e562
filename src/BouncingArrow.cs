/*
 * Moves the object back and forth between its starting local position and endX while its renderer
 * is visible, and copies that visibility to the toAdjustRenderer objects.
 */
using UnityEngine;

public class BouncingArrow : MonoBehaviour
{
	public Vector3 endX;
	Vector3 startX;
	bool isEnabled;
	bool moveBack = true;
	public GameObject[] toAdjustRenderer;
	// Use this for initialization
	void Start ()
	{
		if(renderer.enabled)
		{
			isEnabled = true;
		}
		startX = transform.localPosition;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(renderer.enabled)
		{
			if(moveBack)
			{
				transform.localPosition = Vector3.Lerp(transform.localPosition, endX, Time.deltaTime * 3);
				// Lerp only approaches its target, so reaching within 0.4 is what reverses the
				// direction.
				if(Vector3.Distance(transform.localPosition, endX) < 0.4f)
				{
					moveBack = false;
				}
			}
			else
			{
				transform.localPosition = Vector3.Lerp(transform.localPosition, startX, Time.deltaTime * 3);
				if(Vector3.Distance(transform.localPosition, startX) < 0.4f)
				{
					moveBack = true;
				}
			}
			for(int i = 0; i < toAdjustRenderer.Length; i++)
			{
				toAdjustRenderer[i].renderer.enabled = true;
			}
			isEnabled = true;
		}
		else
		{
			// isEnabled makes the hiding loop run once per change in visibility, not every frame.
			if(isEnabled)
			{
				for(int i = 0; i < toAdjustRenderer.Length; i++)
				{
					toAdjustRenderer[i].renderer.enabled = false;
				}
				isEnabled = false;
			}
		}
	}
}
