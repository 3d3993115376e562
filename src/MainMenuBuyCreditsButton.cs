/*
 * Menu button that swaps materials on press, hover and release. On release it hides a coin, plays
 * a particle burst and, after a delay, asks the camera control to select the BuyCoins view. Update
 * maps the first touch onto the same mouse handlers by raycasting from myCamera.
 */
using UnityEngine;

public class MainMenuBuyCreditsButton : MonoBehaviour {

	public Camera myCamera;

	public Material pressed;
	public Material released;
    public Material hover;
    public CameraControl cameraControl;
    public ParticleSystem buttonParticle;
    public GameObject coin;

    private bool working = true; 
    /// <summary>
    /// -1 means no switch is pending; a positive value is the game time after which Update performs
    /// it.
    /// </summary>
    private float switchAtTime = -1;
    public float activateAfter = 1.0f;

    void OnMouseUp(){
        if (released != null)
			renderer.material = released;

        // For example, a release at Time.time 5.0 with activateAfter 1.0 makes the switch happen
        // on the first frame after 6.0.
        switchAtTime = Time.time + activateAfter;
        coin.renderer.enabled = false;
        
        buttonParticle.Play();
    }

    void OnMouseDown(){
        if (pressed != null)
			renderer.material = pressed;
    }

    void OnMouseExit() {
        if (released != null)
            renderer.material = released;
    }

    void OnMouseOver() {
        if (hover != null) 
            renderer.material = hover;
    }

    void Update(){
        if (Input.touchCount > 0 && myCamera.enabled) {
            Ray ray = myCamera.ScreenPointToRay(Input.GetTouch(0).position);
            RaycastHit hit = new RaycastHit();
		    if(Physics.Raycast(ray.origin, ray.direction * 10, out hit))
		    {
		    if (hit.transform == this.transform)
		    {
			    if(Input.GetTouch(0).phase == TouchPhase.Began)
			    {
				    OnMouseDown();
			    }
                else if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    // A touch ending on the button acts as a mouse release followed by leaving the
                    // button.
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
        if (switchAtTime > 0 && Time.time > switchAtTime) {
            cameraControl.Select("BuyCoins");
            // Reset here so the selection fires only once per release; the coin hidden on release
            // is shown again.
            switchAtTime = -1.0f;
            coin.renderer.enabled = true;
        }
    }
}
