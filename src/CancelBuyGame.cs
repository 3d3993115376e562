/*
 * Closes a purchase view: when its camera is enabled and the first touch begins on this object, it
 * disables that camera and tells each object tagged "BlockingPlane" to hide after half a second.
 */
using UnityEngine;

public class CancelBuyGame : MonoBehaviour {

    public Camera myCamera;

    void Update()
    {
        if (myCamera.enabled && Input.touchCount > 0)
        {
            Ray ray = myCamera.ScreenPointToRay(Input.GetTouch(0).position);

            RaycastHit hit;
            if (Physics.Raycast(ray.origin, ray.direction * 10, out hit))
            {
                if (hit.transform == this.transform)
                {
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        OnMouseDown();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Unity calls this on a mouse click, and Update calls it when a touch begins on this object.
    /// </summary>
    void OnMouseDown()
    {
        myCamera.enabled = false;

        foreach (GameObject obj in GameObject.FindGameObjectsWithTag("BlockingPlane"))
        {
            obj.GetComponent<CreditsPlane>().HideDelayed(0.5f);
        }
    }
}
