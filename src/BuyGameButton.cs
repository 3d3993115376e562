/*
 * Turns a touch on this object into a purchase. Each frame the enabled camera casts a ray through
 * the first touch. A touch beginning on the object swaps in the pressed material. A touch ending
 * on it restores the released material, calls BuyGame on the DatabaseAccess object, disables the
 * camera and hides every BlockingPlane after half a second.
 */
using UnityEngine;

public class BuyGameButton : MonoBehaviour {
    public Camera myCamera;
    public Material pressed;
    public Material released;

	// Update is called once per frame
	void Update () {
        if (Input.touchCount > 0 && myCamera.enabled)
        {
            Ray r = myCamera.ScreenPointToRay(new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y));
            RaycastHit hit;
            if (Physics.Raycast(r.origin, r.direction * 10, out hit))
            {
                if (hit.transform == this.transform)
                {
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
                    OnMouseExit();
                }
            }
        }
    }
    void OnMouseDown()
    {
        renderer.material = pressed;
    }
    void OnMouseUp()
    {
        renderer.material = released;
        GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().BuyGame();
        // Disabling the camera makes Update ignore all touches, so the purchase runs once until
        // something enables the camera again.
        myCamera.enabled = false;
        GameObject[] blockingPlanes = GameObject.FindGameObjectsWithTag("BlockingPlane");
        foreach(GameObject go in blockingPlanes)
        {
            go.GetComponent<CreditsPlane>().HideDelayed(.5f);
        }
    }
    void OnMouseExit()
    {
        renderer.material = released;
    }
}
