using UnityEngine;

public class GameCenterButton : MonoBehaviour {
	
	public Camera myCamera;
	public Material released;
	public Material pressed;
	
	void Start () {
#if !(UNITY_IPHONE)
		Destroy (gameObject);
#endif
	}
	
	void Update () {		
		if (Input.touchCount > 0 && myCamera.enabled)
		{
			Ray ray = myCamera.ScreenPointToRay(Input.GetTouch(0).position);
			
			RaycastHit hit;
			if (Physics.Raycast(ray.origin, ray.direction * 10, out hit))
			{
				
				if(hit.transform == transform)
				{
					if(Input.GetTouch(0).phase == TouchPhase.Ended){
						OnMouseUp();
					}
					else if(Input.GetTouch(0).phase == TouchPhase.Began){
						OnMouseDown();
					}
				}
				else
				OnMouseExit();
			}
		}
	}
	
	void OnMouseUp(){
		
		renderer.material = released;

	}

	void OnMouseDown(){
		renderer.material = pressed;
	}
	void OnMouseExit(){
		renderer.material = released;
	}
}
