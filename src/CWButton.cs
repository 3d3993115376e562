/*
 * Handles a touch button that opens a web page. Each frame the enabled camera casts a ray through
 * the first touch. A touch beginning on this object shows the pressed material. A touch ending on
 * it restores the released material and opens the page.
 */
using UnityEngine;

public class CWButton : MonoBehaviour {
    public Camera myCamera;
    public Material released;
    public Material pressed;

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
                    if (Input.GetTouch(0).phase == TouchPhase.Ended)
                    {
                        OnMouseUp();
                    }else if (Input.GetTouch(0).phase == TouchPhase.Began) {
                        OnMouseDown();
                    }
                }
                else
                {
                    // Only a ray that hits another collider resets the material, so a touch that
                    // hits nothing leaves it pressed.
                    OnMouseExit();
                }
            }
        }
    }
    void OnMouseUp()
    {
        renderer.material = released;
        Application.OpenURL("http://product.example/beta/");
    }
    void OnMouseDown()
    {
        renderer.material = pressed;
    }
    void OnMouseExit()
    {
        renderer.material = released;
    }
}
