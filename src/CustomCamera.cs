/*
 * Follows the player with a damped chase camera and runs a shuriken aiming game against the object
 * named Boss. Each frame Update sweeps an aim point from side to side, fires on Space or on a
 * touch of fireShurikenObject, and shows or hides the aiming bar. LateUpdate then moves and turns
 * the camera toward the player. shurikenCount stays between 0 and 5 and is shared by firing,
 * pickups and the five icon objects.
 */
using UnityEngine;

public class CustomCamera : MonoBehaviour
{
	public Transform target;
	private float damping = 0.2f;
	
	private bool smoothRotation = true;
	private float rotationDamping = 0.2f;
	
	public float offset = 4;
	public float distance = 3;
	public float height = 4;
	
	private CharacterClass playerOne;
	
	//GUI related stuff
	public Texture crossHair;
	private Transform boss;
	public GameObject shuriken;
	
	public GameObject shuriken1;
	public GameObject shuriken2;
	public GameObject shuriken3;
	public GameObject shuriken4;
	public GameObject shuriken5;
	public int shurikenCount = 5;
	
	public GameObject targettingBar;
	public GameObject targettingPoint;
	public GameObject actualBar;
	private bool showing = true;
	
	private bool moveLeft;
	
	//Stuff to allow the camera to respond to touches
	//for when it is the leap controls.
	public Transform fireShurikenObject;
	public Camera guiCamera;
	
	// Use this for initialization
	void Start ()
	{
		// Start dereferences the found CharacterClass and the object named Boss, so both must
		// exist when the scene starts.
		playerOne = FindObjectOfType(typeof(CharacterClass)) as CharacterClass;
		target = playerOne.transform;
		boss = GameObject.Find("Boss").transform;
		
		UpdateShurikenGUI();
	}
	
	void Update(){
		MoveTargettingPoint();
		Fire ();
		ShowTargettingSystem();
	}
	
	// Update is called once per frame
	void LateUpdate ()
	{
		Vector3 wantedPosition;
		
		if (target != null) {
			// The wanted spot lies offset to the side, height up and distance behind the target,
			// measured along the target's own axes, so it turns with the player.
			wantedPosition = target.TransformPoint(offset, height, -distance);
		} else {
			return;
		}
		
		// The Lerp factor is deltaTime times 0.2, so at 60 fps each frame closes only about 0.33
		// percent of the gap, giving a slow, trailing follow.
		transform.position = Vector3.Lerp(transform.position, wantedPosition, Time.deltaTime * damping);
		
		if (smoothRotation) {
			var wantedRotation = Quaternion.LookRotation(target.position - transform.position, target.up);
			transform.rotation = Quaternion.Slerp (transform.rotation, wantedRotation, Time.deltaTime * rotationDamping);
		}
		else transform.LookAt (target, target.up);
	}
	
	/// <summary>
	/// Moves the point back and forth at 5 units per second and turns it around once its local x
	/// passes 4.5 or -4.5, so one full sweep takes about 3.6 seconds.
	/// </summary>
	private void MoveTargettingPoint(){
		if(moveLeft){
			targettingPoint.transform.Translate(Vector3.left * 5.0f * Time.deltaTime);
			if(targettingPoint.transform.localPosition.x < -4.5){
				moveLeft = false;
			}
		}
		else{
			targettingPoint.transform.Translate(Vector3.right * 5.0f * Time.deltaTime);
			if(targettingPoint.transform.localPosition.x > 4.5){
				moveLeft = true;
			}
		}
	}
	
	private void Fire(){
		if(Input.GetKeyDown(KeyCode.Space) && shurikenCount > 0 && target != null){
			TakeShuriken();
			// The shuriken spawns 1 unit in front of the player and aims at a boss-local point
			// whose x is the negated aim position, so an aim point at local x 2 aims at (-2, 1,
			// 0).
			GameObject proj = Instantiate(shuriken, target.TransformPoint(new Vector3(0.0f, 0, 1.0f)), Quaternion.identity) as GameObject;
			proj.GetComponent<Shuriken>().SetTarget(boss.TransformPoint (-targettingPoint.transform.localPosition.x, 1.0f, 0.0f));
		}
		
		if(Input.touchCount > 0){
		
			// With no fire button assigned, Fire stops here, and only the Space key can shoot.
			if(this.fireShurikenObject == null){
				return;
			}
			
			Ray ray = guiCamera.ScreenPointToRay (Input.GetTouch(0).position);
			RaycastHit hit;
			if (Physics.Raycast (ray.origin, ray.direction*10, out hit)){
				if(hit.transform == this.fireShurikenObject){
					if(Input.GetTouch(0).phase == TouchPhase.Ended && shurikenCount > 0 && target != null){
						TakeShuriken();
						GameObject proj = Instantiate(shuriken, target.TransformPoint(new Vector3(0.0f, 0, 1.0f)), Quaternion.identity) as GameObject;
						proj.GetComponent<Shuriken>().SetTarget(boss.TransformPoint (-targettingPoint.transform.localPosition.x, 1.0f, 0.0f));
					}
				}
			}
		}
	}
	
	//Ensures that we can only see the shuriken selection gear when we have shurikens left,
	//Plus it ensures the targetting box billboards with the camera in a very simple manner.
	private void ShowTargettingSystem(){
		targettingBar.transform.LookAt(this.transform);
		targettingBar.transform.Rotate(90.0f, 0.0f, 0.0f);
		// showing remembers the last visibility that was applied, so the renderers change only
		// when the count moves between zero and nonzero.
		if(shurikenCount > 0) {
			//Shuriken available
			if(!showing){
				actualBar.renderer.enabled = true;
				targettingPoint.renderer.enabled = true;
				showing = true;
			}
		}else{
			//Out of shurikens!
			if(showing){
				actualBar.renderer.enabled = false;
				targettingPoint.renderer.enabled = false;
				showing = false;
			}
		}
	}
	
	private void TakeShuriken(){
		shurikenCount --;
		if(shurikenCount < 0) shurikenCount = 0;
		UpdateShurikenGUI();
	}
	
	/// <summary>
	/// The count is capped at 5 to match the five icons, so 4 held plus 3 picked up gives 5.
	/// </summary>
	public void PickUpShuriken(int count){
		shurikenCount += count;
		if(shurikenCount > 5) shurikenCount = 5;
		UpdateShurikenGUI();
	}
	
	/// <summary>
	/// Shows the first shurikenCount icons and hides the rest; a count outside 0 to 5 matches no
	/// branch and leaves the icons unchanged.
	/// </summary>
	private void UpdateShurikenGUI(){
		if(shurikenCount == 5){
			shuriken1.renderer.enabled = true;
			shuriken2.renderer.enabled = true;
			shuriken3.renderer.enabled = true;
			shuriken4.renderer.enabled = true;
			shuriken5.renderer.enabled = true;
		}
		if(shurikenCount == 4){
			shuriken1.renderer.enabled = true;
			shuriken2.renderer.enabled = true;
			shuriken3.renderer.enabled = true;
			shuriken4.renderer.enabled = true;
			shuriken5.renderer.enabled = false;
		}
		if(shurikenCount == 3){
			shuriken1.renderer.enabled = true;
			shuriken2.renderer.enabled = true;
			shuriken3.renderer.enabled = true;
			shuriken4.renderer.enabled = false;
			shuriken5.renderer.enabled = false;
		}
		if(shurikenCount == 2){
			shuriken1.renderer.enabled = true;
			shuriken2.renderer.enabled = true;
			shuriken3.renderer.enabled = false;
			shuriken4.renderer.enabled = false;
			shuriken5.renderer.enabled = false;
		}
		if(shurikenCount == 1){
			shuriken1.renderer.enabled = true;
			shuriken2.renderer.enabled = false;
			shuriken3.renderer.enabled = false;
			shuriken4.renderer.enabled = false;
			shuriken5.renderer.enabled = false;
		}
		if(shurikenCount == 0){
			shuriken1.renderer.enabled = false;
			shuriken2.renderer.enabled = false;
			shuriken3.renderer.enabled = false;
			shuriken4.renderer.enabled = false;
			shuriken5.renderer.enabled = false;
		}
	}
}
