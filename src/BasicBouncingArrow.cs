/*
 * This object swings back and forth between its starting local position and endX while myCamera is
 * enabled, easing toward the current target and switching targets once it is within 0.05 units.
 */
using UnityEngine;

public class BasicBouncingArrow : MonoBehaviour {

    public Vector3 endX;
    public Camera myCamera;

    private Vector3 startX;

    private float lastTime;

    private bool moveBack = true;

	// Use this for initialization
	void Start () {
        startX = transform.localPosition;
        // Real time is used, so the motion keeps going when Time.timeScale is zero.
        lastTime = Time.realtimeSinceStartup;
	}
	
	// Update is called once per frame
	void Update () {

        if (myCamera.enabled)
        {
            //lerp it.
            float deltaTime = Time.realtimeSinceStartup - lastTime;
            lastTime = Time.realtimeSinceStartup;
            
            if (moveBack)
            {
                // Each frame covers deltaTime × 1.5 of the remaining gap, about 0.025 at 60 fps,
                // so the motion slows near the target. After the camera has been off for 0.67 s or
                // more, that factor reaches 1 and the object jumps straight to its target.
                transform.localPosition = Vector3.Lerp(transform.localPosition, endX, deltaTime * 1.5f);
                if (Vector3.Distance(transform.localPosition, endX) < 0.05f)
                {
                    moveBack = false;
                }
            }
            else
            {
                transform.localPosition = Vector3.Lerp(transform.localPosition, startX, deltaTime * 1.5f);
                if (Vector3.Distance(transform.localPosition, startX) < 0.05f)
                {
                    moveBack = true;
                }
            }
        }//myCamera enabled.
	}//update.
}//class.
