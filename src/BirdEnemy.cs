/*
 * A flying enemy whose behaviour is picked by its tag. An "EnemyMove" bird is pinned to the x and
 * z of enemyfloorPosition and swoops under gravity when a forward-and-down ray hits something. An
 * "EnemyStand" bird turns to face the player each frame. Start sets up the animation clips and
 * health markers, Update handles the death flags and the standing case, and Move drives the moving
 * case; both cases end in Die once the inherited dead flag is set.
 */
using UnityEngine;

public class BirdEnemy : EnemyClass {

	private AnimationState flyingState;
	private AnimationState flying2State;
	private AnimationState flying3State;
	private AnimationState swoopState;

	/// <summary>
	/// Set by the Move raycast, and cleared only when the bird is at a height of 1 or lower.
	/// </summary>
	private bool swooping;

	// Use this for initialization
	void Start () 
	{
		playerOne = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>();
		levelSettings = GameObject.FindGameObjectWithTag("Settings").GetComponent<Settings>();
	
		rayLength = 25;

		// Each clip starts one second in and blends. The straight flight loops at double speed,
		// while the swoop plays once and then stops.
		flyingState = animation["FlyingStraight"];
		flyingState.speed = 2.0f;
		flyingState.time = 1;
		flyingState.wrapMode = WrapMode.Loop; 
		flyingState.blendMode = AnimationBlendMode.Blend;

		// The second flight clip may be named either way. If neither name exists, flying2State
		// stays null; SpecialAttack checks the two names in the same order.
		if(animation["FlyingStraight1"] != null)
		{
			flying2State = animation["FlyingStraight1"];
			flying2State.speed = 1.0f;
			flying2State.time = 1;
			flying2State.wrapMode = WrapMode.Loop;
			flying2State.blendMode = AnimationBlendMode.Blend;
		}
		else if(animation["FlyingStraight1_001"] != null)
		{
			flying2State = animation["FlyingStraight1_001"];
			flying2State.speed = 1.0f;
			flying2State.time = 1;
			flying2State.wrapMode = WrapMode.Loop;
			flying2State.blendMode = AnimationBlendMode.Blend;
		}

		flying3State = animation["FlyingStraight2"];
		flying3State.speed = 1.0f;
		flying3State.time = 1;
		flying3State.wrapMode = WrapMode.Loop;
		flying3State.blendMode = AnimationBlendMode.Blend;

		swoopState = animation["Swoop"];
		swoopState.speed = 1.0f;
		swoopState.time = 1;
		swoopState.wrapMode = WrapMode.Once;
		swoopState.blendMode = AnimationBlendMode.Blend;

		// A height of 2 puts the moving bird above the y > 1 limit that Move needs before gravity
		// can take over for a swoop.
		if(tag == "EnemyMove")
			transform.position = new Vector3(transform.position.x, 2,transform.position.z);

		myHealthObjects = new GameObject[4];
		myHealthObjects[0] = Instantiate(healthObject) as GameObject;
		myHealthObjects[1] = Instantiate(healthObject) as GameObject;
		myHealthObjects[2] = Instantiate(healthObject) as GameObject;
		myHealthObjects[3] = Instantiate(healthObject) as GameObject;

		// Parenting first makes the localPosition values below relative to the bird. That gives a
		// 2 by 2 grid of markers at heights 0.8 and 1.1, with z offsets of ±0.15.
		for(var i = 0; i < myHealthObjects.Length; i ++)
			myHealthObjects[i].transform.parent = transform;

		myHealthObjects[0].transform.localPosition = new Vector3(0,.8f,.15f);
		myHealthObjects[1].transform.localPosition = new Vector3(0,.8f,-.15f);
		myHealthObjects[2].transform.localPosition = new Vector3(0,1.1f,.15f);
		myHealthObjects[3].transform.localPosition = new Vector3(0,1.1f,-.15f);

		UpdateHealthBar();

		//roll a whether or not this bird has a jumping or diving attack
		//between 0 and 1; smaller than 0.5 is jump; bigger is dive
		if(Random.value < 0.5f)
			jumpingAttack = true;

	}


	public override void OnCollisionEnter(Collision collision)
	{

		//Death
		if(collision.gameObject.tag == "Death")
		{
			// A Death collision marks the bird dead only if it is not a moving bird and wasHit is
			// already set.
			if(tag != "EnemyMove")
			{
				if(wasHit)
					dead = true;

			}

		}
		
		if(collision.gameObject.tag == "Player")
		{
			//Player hits enemy
			if(collision.gameObject.GetComponent<CharacterClass>().isAttacking ||
		   	   collision.gameObject.GetComponent<CharacterClass>().IsSliding()  ||
		       collision.gameObject.GetComponent<CharacterClass>().IsDiving())
			{
				LoseHealth(collision.transform.position);
				
			}

			// This is checked apart from the hit test, so a player who is attacking and defending
			// at once triggers both LoseHealth and GetTailWhiped in one collision.
			if(collision.gameObject.GetComponent<CharacterClass>().isDefending)
				GetTailWhiped(collision.transform.position);
		}
			
	}

	/// <summary>
	/// Left empty, so a standing bird within atkVal keeps whatever clip was playing instead of
	/// returning to FlyingStraight.
	/// </summary>
	public override void Attack ()
	{

	}

	public override void SpecialAttack ()
	{
		if(animation["FlyingStraight1"] != null)
		{
			if(!animation.IsPlaying("FlyingStraight1"))
				gameObject.animation.Play("FlyingStraight1");
		}
		else if(animation["FlyingStraight1_001"] != null)
		{
			if(!animation.IsPlaying("FlyingStraight1_001"))
				gameObject.animation.Play("FlyingStraight1_001");			
		}


	}

	public override void Move ()
	{
		if(tag == "EnemyMove")
		{
			enemySpeed = Random.Range(enemyMin,enemyMax);
			velocity = gameObject.rigidbody.velocity.y;
			
			// The local direction (0, -1, 2) points about 26.6 degrees below straight ahead. The
			// DrawRay calls only draw the ray for debugging.
			Vector3 rayDir = transform.TransformDirection(Vector3.forward + Vector3.forward + Vector3.down);
			Debug.DrawRay(transform.position, rayDir);
			
			RaycastHit hit;
			// The !swooping test means the ray can only start a swoop; ending one is left to the
			// height check below.
			if(Physics.Raycast(transform.position, rayDir, out hit,30.0f) && !swooping)
			{
				Debug.DrawRay(transform.position, rayDir * hit.distance);
				swooping = true;
			}
			
			// While swooping above height 1, gravity pulls the bird down and Swoop is played. For
			// example, from y = 2 it falls until y reaches 1 or below, and then swooping clears
			// and gravity is switched off.
			if(swooping && transform.position.y > 1)
			{
				rigidbody.useGravity = true;
				gameObject.animation.Play("Swoop");
			}
			else
			{
				swooping = false;
				rigidbody.useGravity = false;
			}
			// Only the height is left to physics. x and z are reset on every call, and this method
			// advances only enemyPosition.
			transform.position = new Vector3(enemyfloorPosition.x, 
			                                 transform.position.y, 
			                                 enemyfloorPosition.z);

			if(!animation.IsPlaying("Swoop"))
				gameObject.animation.Play("FlyingStraight");

			// A new random speed between enemyMin and enemyMax is drawn on each call, so at 4
			// units per second a 0.02 s frame adds 0.08.
			if(!dead)
				enemyPosition += Time.deltaTime * enemySpeed;
			else
				Die();

			PlayMovementSound();
		}
		
	}

	// Update is called once per frame
	void Update () 
	{
		// Rising above deathHeight clears dead, but the delayed-death check runs after it. So once
		// more than 0.45 s have passed since delayDeath (set at 10.0, then any time past 10.45),
		// dead is set in the same frame.
		if(transform.position.y > deathHeight)
			dead = false;
		
		if((delayDeath != 0) && (Time.time - delayDeath) > 0.45f)
		{
			dead = true;
		}	
		if(playerOne == null)
			playerOne = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>();
			
		// The death flags and the player lookup still update while paused; only the work below is
		// skipped.
		if(isPaused == true)
			return;
		
		PlayIdleSounds();
		
		if(gameObject.tag == "EnemyMove")
			PlayMovementSound();
		
		//how far is this enemy from the player?
		float dist = Vector3.Distance(this.transform.position, playerOne.transform.position);
		if(tag == "EnemyStand")
		{
			//Attack the player if it is close enough
			if(dist <= atkVal)
			{
				Attack();
			}
			else
			{
				gameObject.animation.Play("FlyingStraight");
			}
			
			if(dead == true)
			{
				Die();
			}
			// Zeroing the x and z rotation after LookAt keeps the bird upright, so it turns only
			// around the vertical axis.
			transform.LookAt(playerOne.transform.position);
			transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
		}

	}
	
	void Die()
	{
		//update list of enemies that were killed
		if(!addedToKillList)
		{
			addedToKillList = true;//do it only once
			// Guarded by addedToKillList, every object tagged EnemyKillCount gets NewKill once per
			// enemy, however often Die runs.
			GameObject[] enemyKillCounters = GameObject.FindGameObjectsWithTag("EnemyKillCount");
			foreach(GameObject enemyKillCount in enemyKillCounters)
				enemyKillCount.GetComponent<EnemiesKilled>().NewKill(enemyLevel);
		}
		
		// The smoke appears half a unit above the bird and is destroyed after 0.5 s, taking any
		// added audio source with it. With sounds off, the clip still plays at volume 0.
		Vector3 deathPos = new Vector3(transform.position.x, transform.position.y+.5f, transform.position.z);
		//particles[0] is DeathSmoke
		ParticleSystem smokeFX = Instantiate(particles[(int)particle.death], deathPos, Quaternion.identity) as ParticleSystem;
		
		//Add an audio source
		if(enemyDeathSound != null)
		{
			smokeFX.gameObject.AddComponent<AudioSource>();
			smokeFX.gameObject.audio.clip = enemyDeathSound;
			smokeFX.gameObject.audio.Play();
			if(!levelSettings.soundsPlay)
				smokeFX.audio.volume = 0;
			smokeFX.Play();
		}
		
		smokeFX.Play();
		Destroy(smokeFX.gameObject, 0.5f);
		
		//let the level settings know this enemy was killed
		levelSettings.enemiesKilled = levelSettings.enemiesKilled + 1;
		// Destroy takes effect at the end of the frame, so the next lines still run and can remove
		// the running particle effect.
		Destroy(gameObject);
		if(running != null)
			Destroy(running.gameObject);
	}
}
