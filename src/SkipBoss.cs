/*
 * A button that leaves a boss scene for level select. Check shows and enables it only in
 * Boss1Scene or Boss2Scene. On release it re-picks the map for the current boss (dojo for Boss1,
 * cave for Boss2) and switches CameraControl to "LevelSelect". Update turns touches seen through
 * myCamera into the same mouse handlers.
 */
using UnityEngine;

public class SkipBoss : MonoBehaviour {
	public Camera myCamera;
	public Material pressed;
	public Material released;
	public Material hover;
	public MapSelect dojoMap;
	public MapSelect caveMap;
	public CameraControl cameraControl;
	
	/// <summary>
	/// Starting true means that before Check runs, a release in any scene still switches the
	/// camera, though no map is picked outside the two boss scenes.
	/// </summary>
	private bool working = true;
	
	void OnMouseUp() {
		if (released != null)
			renderer.material = released;
		Debug.Log("Up");

		if(working){
			if(Application.loadedLevelName == "Boss1Scene") {
				dojoMap.PickThisMap();
			}
			else if(Application.loadedLevelName == "Boss2Scene") {
				caveMap.PickThisMap();
			}
			cameraControl.Select("LevelSelect");
		}
	}
	void OnMouseDown() {
		Debug.Log("Down");
		if (pressed != null)
			renderer.material = pressed;
	}
	void OnMouseExit() {
		if (released != null)
			renderer.material = released;
	}
	void OnMouseOver() {
		if(hover != null)
			renderer.material = hover;
	}
	
	void Update() {
		
		if (Input.touchCount > 0 && myCamera.enabled == true) {
            Ray ray = myCamera.ScreenPointToRay(Input.GetTouch(0).position);
            RaycastHit hit;
			if (Physics.Raycast(ray.origin, ray.direction * 10f, out hit)) {
                if (hit.transform == transform) {
                    if (Input.GetTouch(0).phase == TouchPhase.Began) {
						OnMouseDown(); //Works with just OnMouseDown for desktops, need OnMouseExit to drag off button.
						
                    }
					
					else if (Input.GetTouch(0).phase == TouchPhase.Ended) {
						OnMouseUp();
						// Touch has no exit event, so the released material is restored right
						// after the release is handled.
						OnMouseExit();
                    }
                }
			
				else {
					// A touch ray that hits some other object resets the look, covering a drag off
					// the button; a ray that hits nothing leaves the material unchanged.
					OnMouseExit();
				}
				
				
			}
		}
	}
	
	public void Check() {
		if(Application.loadedLevelName == "Boss1Scene" || Application.loadedLevelName == "Boss2Scene") {
			renderer.enabled = true;
			working = true;
		}
		else {
			renderer.enabled = false;
			working = false;
		}
	}

}
