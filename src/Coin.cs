using UnityEngine;

public class Coin : MonoBehaviour
{
	public GameObject particle;
	private bool attract;
	private bool collided;
	private float range = 1.0f;
	private GameObject character; 
	// Use this for initialization
	void Start ()
	{
		transform.Rotate(Random.Range(0.0f, 360.0f), 0, 0);
		character = GameObject.FindGameObjectWithTag( "Player" );
	}
	void Update()
	{
		// Once collected the coin stays parked off-screen and does nothing more.
		if(collided){
			return;
		}
		// The coin removes itself when no object is tagged as the player.
		if(character == null){
			Destroy(gameObject);
			return;
		}
		transform.Rotate(Time.deltaTime * 200.0f, 0, 0);
		// The pull switches on inside one unit of the player and off again once the distance grows
		// past it.
		if(!attract){
			if(Vector3.Distance(character.transform.position, this.transform.position) < range){
				attract = true;
			}
		}
		else{
			// The step is taken in world space, so the spin about the coin's x axis does not turn
			// the pull away from the player.
			transform.Translate(Vector3.Normalize(character.transform.position - this.transform.position) * 7.0f * Time.deltaTime, Space.World);
			if(Vector3.Distance(character.transform.position, this.transform.position) > range){
				attract = false;
			}
		}
	}
	void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Player" || other.tag == "SlidingPlayer") {
			// The flag keeps a second trigger from scoring the same coin twice.
			if(!collided){
				collided = true;
				if(particle != null){
					Instantiate (particle, this.transform.position, Quaternion.identity);
				}
				GameObject.Find("ScoreDisplay").GetComponent<ScoreDisplay>().NewCoin();
				// The coin is moved out of reach instead of destroyed, so Update returns early
				// from now on.
				this.transform.position = new Vector3(-100.0f, -100.0f, -100.0f);
			}
		}
	}
}
