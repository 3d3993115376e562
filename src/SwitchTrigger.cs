/*
 * Shows, hides or moves one shared text plane when the player enters this trigger. Start fills in
 * defaults and reads the control mode once. OnTriggerEnter then waits out its entry countdown,
 * hides the plane or shows it with a material for that control mode, and places it at one of four
 * local positions.
 */
using UnityEngine;

public class SwitchTrigger : MonoBehaviour {

	public Material switchToThis;
	public Material switchToThisIfButtonCtrl;
	public GameObject planeToSwitch;
	public bool showOnLeft = true;
	public bool turnInvisible;
	public bool showOnce;
	private Vector3 posLeft;
	private Vector3 posRight;
	public Vector3 bossLeft;
	public Vector3 bossRight;
	public int triggerAfter = 1;
	public bool isBoss;
	private bool shown = false;
	private bool isSwype = true;
	
	// Use this for initialization
	void Start () {
		posLeft = new Vector3(.65f, 0.465f, 3f);
		posRight = new Vector3(.65f, 0.465f, 2.85f);
		
		if(posLeft == Vector3.zero)
		{
			posLeft = transform.position;
			posRight = transform.position;
		}
		
		// A boss position left at Vector3.zero in the inspector counts as unset and gets a
		// default.
		if(bossLeft == Vector3.zero)
			bossLeft = new Vector3(0f, -0.85f, 3.5f);
		if(bossRight == Vector3.zero)
			bossRight = new Vector3(0f, -0.9f, 2f);
		
		if(planeToSwitch == null)
			planeToSwitch = GameObject.Find("TutorialText");
		isSwype = GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().GetSwypeControl();
		// With no button-control material assigned, button players see the same material as swipe
		// players.
		if(switchToThisIfButtonCtrl == null)
			switchToThisIfButtonCtrl = switchToThis;
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Player")
		{
			// Each player entry counts down, and the trigger fires once the count reaches zero or
			// below. With triggerAfter = 3 it fires on the third entry and on every entry after
			// that, because the count keeps falling below zero.
			triggerAfter--;
			if(triggerAfter > 0)
				return;
			
			// The shown flag is set only after the countdown has passed, so showOnce limits the
			// plane to the first entry that fires.
			if(showOnce)
			{
				if(shown)
					return;
				shown = true;
			}
			
			if(turnInvisible)
			{
				planeToSwitch.renderer.enabled = false;
			}
			else
			{
				planeToSwitch.renderer.enabled = true;
				
				// if toggle = swype, 
				if(isSwype)
				{
					planeToSwitch.renderer.material = switchToThis;
				}
				else
				{
					planeToSwitch.renderer.material = switchToThisIfButtonCtrl;
				}
				
				// These are localPosition values, so they are relative to the plane's parent
				// rather than to the world.
				if(isBoss)
				{
					if(showOnLeft)
						planeToSwitch.transform.localPosition = bossLeft;
					else
						planeToSwitch.transform.localPosition = bossRight;
				}
				else
				{
					if(showOnLeft)
						planeToSwitch.transform.localPosition = posLeft;
					else
						planeToSwitch.transform.localPosition = posRight;
				}
			}
		}
	}
}
