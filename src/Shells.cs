/*
 * A boss projectile that, after it hits a defending player, glides toward a point four units above
 * toadBoss and is destroyed when it touches a BossEnemy. On Start, a copy not named "Shell"
 * destroys other Shell-tagged copies that share its startingShellPosition, so a single shell is
 * left for that slot.
 */
using UnityEngine;

public class Shells : MonoBehaviour {
	public Transform[] shellPlaces;
	public Transform toadBoss;
	public int startingShellPosition = -1;
	public float attackSpeed;
	
	private Vector3 endPosition;
	
	private bool gotime;
	private bool push;
	public float upForce;
	
	// Use this for initialization
	void Start () {		
		if (name != "Shell")
		{
			GameObject[] myShells = GameObject.FindGameObjectsWithTag("Shell");
			foreach (GameObject shell in myShells)
			{
				if (shell == this.gameObject || shell.name == "Shell") continue;
				if (shell.GetComponent<Shells>().startingShellPosition == startingShellPosition)
				{
					Destroy(shell);
				}
			}
		}
		// The target is captured once here, so later boss movement is not followed.
		endPosition = new Vector3(toadBoss.position.x, toadBoss.position.y + 4, toadBoss.position.z);
	}
	
	public void Deflected()
	{
		// Because Update calls this each frame with a fraction of Time.deltaTime times
		// attackSpeed, the shell covers part of the remaining distance every frame and slows as it
		// nears the target.
		transform.position = Vector3.Slerp(transform.position, endPosition, Time.deltaTime * attackSpeed);
	}
	
	void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "Player" && collision.gameObject.GetComponent<CharacterClass>().isDefending)
		{
			gotime = true;
			push = true;
		}
		if (collision.gameObject.tag == "BossEnemy")
		{
			gotime = false;
			Destroy(gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (gotime)
		{
			Deflected();
		}
		if (push == true) {
			// Clearing push right after the force is applied limits the upward push to one frame
			// per deflection.
			transform.rigidbody.AddForce(0, upForce, 0);
			push = false;
		}
	}
}
