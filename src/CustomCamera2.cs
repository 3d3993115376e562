/*
 * Chases the player with a smoothed camera and runs the shuriken aiming game against the object
 * named ToadAnimations3. Update does all the work in one pass. It moves the camera toward a point
 * beside source, turns it to face target, then moves the aim point, fires and refreshes the bar.
 * shurikenCount starts at zero until PickUpShuriken adds some.
 */
using UnityEngine;

public class CustomCamera2 : MonoBehaviour {
	
	//Variables
	public Transform target;
	public Transform source;
	public bool smoothRotation;
	
	private Vector3 velocity;
	private float damping = 0.1f;
	private float rotationDamping = 0.2f;
	
	public float offset = 6;
	public float distance = -3;
	public float height = 2;
	
	private bool showing = true;
	public CharacterClass playerOne;
	
	//GUI
	public GameObject targettingBar;
	public GameObject targettingPoint;
	public GameObject overallBar;
	private bool moveLeft;
	public GameObject shuriken;
	/// <summary>
	/// Because this field is private, the fight starts with no shurikens, and Start hides every
	/// icon.
	/// </summary>
	private int shurikenCount;
	public GameObject shuriken1;
	public GameObject shuriken2;
	public GameObject shuriken3;
	public GameObject shuriken4;
	public GameObject shuriken5;
	public Transform fireShurikenObject;
	private Transform boss;
	
	//Stuff to allow the camera to respond to touches
	//for when it is the leap controls.
	public Camera guiCamera;
	
	void Start()
	{
		playerOne = FindObjectOfType(typeof(CharacterClass)) as CharacterClass;
		source = playerOne.transform;
		boss = GameObject.Find ("ToadAnimations3").transform;
		
		UpdateShurikenGUI();
	}
	
	void Update () {
		// Nothing moves or fires while timeScale is 0 or during the first 0.4 s after the level
		// loads.
		if(Time.timeScale == 0 || Time.timeSinceLevelLoad < 0.4f)
			return;
			
		if(source == null){
			// If source is null, the player is found again by the Player tag.
			source = GameObject.FindGameObjectWithTag("Player").transform;
		}
		var wantedPosition = source.TransformPoint(offset, height, -distance);
		// SmoothDamp eases toward the goal over roughly damping, 0.1 s, and keeps its speed in
		// velocity between frames. height is applied twice, once along the player's up axis and
		// once more in world y, so a height of 2 adds 4 units when the player stands upright.
		transform.position = Vector3.SmoothDamp(new Vector3(transform.position.x, transform.position.y, transform.position.z), new Vector3(wantedPosition.x, wantedPosition.y + height, wantedPosition.z), ref velocity, damping);
		
		if(smoothRotation) {
			// Rotation faces target, which is set only in the inspector and can differ from the
			// followed source.
			var wantedRotation = Quaternion.LookRotation(target.position - transform.position, target.up);
			transform.rotation = Quaternion.Slerp (transform.rotation, wantedRotation, Time.deltaTime * rotationDamping);
		} else
			transform.LookAt(target);
		MoveTargettingPoint();
		Fire ();
		ShowTargettingSystem();
	}
	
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
		if(Input.GetKeyDown(KeyCode.Space) && shurikenCount > 0){
			TakeShuriken();
			GameObject proj = Instantiate(shuriken, source.TransformPoint(new Vector3(0.0f, 0, 1.0f)), Quaternion.identity) as GameObject;
			// Unlike CustomCamera, the aim x is not negated, so an aim point at local x 2 aims at
			// boss-local (2, 1, 0).
			proj.GetComponent<Shuriken>().SetTarget(boss.TransformPoint (targettingPoint.transform.localPosition.x, 1.0f, 0.0f));
		}
		
		if(Input.touchCount > 0){
		
			// With no fire button assigned, Fire stops here and only the Space key can shoot.
			if(this.fireShurikenObject == null){
				return;
			}
			
			Ray ray = guiCamera.ScreenPointToRay (Input.GetTouch(0).position);
			RaycastHit hit;
			if (Physics.Raycast (ray.origin, ray.direction*10, out hit)){
				if(hit.transform == this.fireShurikenObject){
					if(Input.GetTouch(0).phase == TouchPhase.Ended && shurikenCount > 0){
						TakeShuriken();
						GameObject proj = Instantiate(shuriken, source.TransformPoint(new Vector3(0.0f, 0, 1.0f)), Quaternion.identity) as GameObject;
						proj.GetComponent<Shuriken>().SetTarget(boss.TransformPoint (targettingPoint.transform.localPosition.x, 1.0f, 0.0f));
					}
				}
			}
		}
	}
	
	//Ensures that we can only see the shuriken selection gear when we have shurikens left,
	//Plus it ensures the targetting box billboards with the camera in a very simple manner.
	private void ShowTargettingSystem(){
		// Once the toad's lives reach zero, the bar stops facing the camera and keeps its last
		// visibility; this Find runs every frame.
		if(GameObject.Find("ToadAnimations3").GetComponent<ToadScript>().lives <= 0){
			return;
		}
		overallBar.transform.LookAt(this.transform);
		overallBar.transform.Rotate(90.0f, 0.0f, 0.0f);
		// showing remembers the last visibility that was applied, so the renderers change only
		// when the count moves between zero and nonzero.
		if(shurikenCount > 0) {
			//Shuriken available
			if(!showing){
				targettingBar.renderer.enabled = true;
				targettingPoint.renderer.enabled = true;
				showing = true;
			}
		}else{
			//Out of shurikens!
			if(showing){
				targettingBar.renderer.enabled = false;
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
	
	public void PickUpShuriken(int count){
		shurikenCount += count;
		// The count is capped at 5 to match the five icons, so 4 held plus 3 picked up gives 5.
		if(shurikenCount > 5) shurikenCount = 5;
		UpdateShurikenGUI();
	}
	
	/// <summary>
	/// Shows the first shurikenCount icons and hides the others; a count outside 0 to 5 matches no
	/// branch and changes nothing.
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
