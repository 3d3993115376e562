/*
 * A thrown projectile. SetTarget must be called after spawning; until then direction is zero and
 * the shuriken stays still. It travels 100 units per second along direction and destroys itself
 * after 15 seconds. Its first hit on a BossEnemy spawns a particle, hides it, schedules
 * destruction in 3 seconds and, in Boss1Scene, calls FoxBoss.TakeHit(1).
 */
using UnityEngine;

public class Shuriken : MonoBehaviour {
	public float speed = 20.0f;
	public GameObject hitParticle;
	public AudioClip[] throwClips;
	public AudioClip[] hitClips;
	private Vector3 target = new Vector3();
	private float startTime;
	private AudioSource soundSource;
	private bool hit;
	private Vector3 direction;
	
	void Start () {
		startTime = Time.time;
		
		if(GameObject.Find("Settings").GetComponent<Settings>().soundsPlay == true){
			soundSource = gameObject.AddComponent<AudioSource>();
			// Integer Random.Range(0,2) returns 0 or 1, so throwClips needs at least two entries
			// and only the first two are used.
			soundSource.clip = throwClips[Random.Range(0,2)];
			soundSource.Play();
		}
		
		
	}
	
	void Update () {
		
		if (Time.time - startTime > 15) {
			Destroy (gameObject);
		}
		
		// World space keeps the travel direction independent of the rotation that LookAt applied.
		transform.Translate(direction * 100.0f * Time.deltaTime, Space.World);
		
		
	}
	
	public void SetTarget(Vector3 newTarget) {
		target = newTarget;
		transform.LookAt(target);
		direction = Vector3.Normalize(target - transform.position);
	}
	
	void OnCollisionEnter(Collision collision){
		
		if (collision.gameObject.tag == "BossEnemy" )  {

			// During the 3 seconds before destruction the object still collides, so this flag
			// stops any repeat hits from spawning particles or dealing damage.
			if (hit)
				return;
			
			Instantiate(hitParticle, transform.position, Quaternion.identity);
			// soundSource exists only if sounds were on at Start; if they were turned on later,
			// it is null and the hit is silent.
			if(GameObject.Find("Settings").GetComponent<Settings>().soundsPlay == true && soundSource != null){
				soundSource.clip = hitClips[Random.Range(0,2)];
				soundSource.Play();
			}
			renderer.enabled = false;
			Destroy (gameObject, 3);
			
	

			if(Application.loadedLevelName == "Boss1Scene"){
				collision.gameObject.GetComponent<FoxBoss>().TakeHit(1);				
			}
			hit = true;
		}
		
	
	}
}
