/*
 * A ground enemy driven by its tag, like the bird. An "EnemyMove" chameleon runs with a dust
 * effect, pinned to the x and z of enemyfloorPosition, and leaps with a tongue strike when a short
 * upward ray meets an Obstacle or Death object. An "EnemyStand" chameleon faces the player and
 * strikes with its tongue when in range. Start sets up the one-shot clips and health markers,
 * Update handles the death flags and the standing case, and Move runs the moving case. Die credits
 * the kill once, then destroys the enemy and its dust effect.
 */
using UnityEngine;

public class ChameleonEnemy : EnemyClass {
	
	private AnimationState tailState;
	private AnimationState tail2State;
	private AnimationState tongueState;
	private AnimationState tailstanceState;
	private AnimationState tiptoeState;
	private AnimationState tonguestanceState;
	private AnimationState walkState;
	
	void Start() 
	{
		playerOne =  GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>();
		levelSettings = GameObject.FindGameObjectWithTag("Settings").GetComponent<Settings>();

		// All attack and stance clips play once at triple speed, starting one second in; only the
		// walk clip keeps normal speed.
		tailState = animation["J_AttackTail1"];
		tailState.speed = 3;
		tailState.time = 1;
		tailState.wrapMode = WrapMode.Once; 
		tailState.blendMode = AnimationBlendMode.Blend;

		tail2State = animation["J_AttackTailLonger"];
		tail2State.speed = 3;
		tail2State.time = 1;
		tail2State.wrapMode = WrapMode.Once; 
		tail2State.blendMode = AnimationBlendMode.Blend;

		tongueState = animation["J_AttackTongue"];
		tongueState.speed = 3;
		tongueState.time = 1;
		tongueState.wrapMode = WrapMode.Once; 
		tongueState.blendMode = AnimationBlendMode.Blend;

		tailstanceState = animation["J_TailStance1"];
		tailstanceState.speed = 3;
		tailstanceState.time = 1;
		tailstanceState.wrapMode = WrapMode.Once; 
		tailstanceState.blendMode = AnimationBlendMode.Blend;

		tiptoeState = animation["J_TipToeStab1"];
		tiptoeState.speed = 3;
		tiptoeState.time = 1;
		tiptoeState.wrapMode = WrapMode.Once; 
		tiptoeState.blendMode = AnimationBlendMode.Blend;

		tonguestanceState = animation["J_TongueStance1"];
		tonguestanceState.speed = 3;
		tonguestanceState.time = 1;
		tonguestanceState.wrapMode = WrapMode.Once; 
		tonguestanceState.blendMode = AnimationBlendMode.Blend;

		walkState = animation["J_WalkStab1"];
		walkState.speed = 1;
		walkState.time = 1;
		walkState.wrapMode = WrapMode.Once;
		walkState.blendMode = AnimationBlendMode.Blend;

		// These are laid out like the bird's four markers, but higher: rows at heights 1.3 and
		// 1.6, with z offsets of ±0.15, relative to the chameleon once parented.
		myHealthObjects = new GameObject[4];
		myHealthObjects[0] = Instantiate(healthObject) as GameObject;
		myHealthObjects[1] = Instantiate(healthObject) as GameObject;
		myHealthObjects[2] = Instantiate(healthObject) as GameObject;
		myHealthObjects[3] = Instantiate(healthObject) as GameObject;
		
		for(var i = 0; i < myHealthObjects.Length; i ++)
			myHealthObjects[i].transform.parent = transform;
		
		myHealthObjects[0].transform.localPosition = new Vector3(0,1.3f,.15f);
		myHealthObjects[1].transform.localPosition = new Vector3(0,1.3f,-.15f);
		myHealthObjects[2].transform.localPosition = new Vector3(0,1.6f,.15f);
		myHealthObjects[3].transform.localPosition = new Vector3(0,1.6f,-.15f);
		
		UpdateHealthBar();

		//roll a whether or not this enemy has a jumping or diving attack
		//between 0 and 1; smaller than 0.5 is jump; bigger is dive
		if(Random.value < 0.5f)
			jumpingAttack = true;
		
	}
	
	public override void OnCollisionEnter(Collision collision)
	{
		//Death
		if(collision.gameObject.tag == "Death")
		{
			// As with the bird, a Death collision kills only a non-moving enemy that wasHit is
			// already set for.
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
			
			if(collision.gameObject.GetComponent<CharacterClass>().isDefending)
				GetTailWhiped(collision.transform.position);
		}
		
	}

	public override void Attack ()
	{
		// The tag test keeps moving enemies out of this path. The IsPlaying check makes attack
		// sounds fire only when a new tongue strike starts, not on every frame in range.
		if(!animation.IsPlaying("J_AttackTongue") && tag != "EnemyMove")
		{
			gameObject.animation.Play("J_AttackTongue");
			PlayAttackSounds();
		}
		
	}

	public override void SpecialAttack()
	{
		// The longer tail clip is not restarted while it is already running.
		if(!animation.IsPlaying("J_AttackTailLonger"))
			gameObject.animation.Play("J_AttackTailLonger");

	}

	public override void Move()
	{
		if(tag == "EnemyMove")
		{
			enemySpeed = Random.Range(enemyMin,enemyMax);
			velocity = gameObject.rigidbody.velocity.y;
			
			// The local direction (0, 1, 1) aims 45 degrees upward, and the 3.0 range means only
			// close obstacles trigger a leap.
			Vector3 rayDir = transform.TransformDirection(Vector3.forward + Vector3.up);
			
			//Move forwards, attack player
			//if there is an obstacle in the way, jump!
			RaycastHit hit;
			if(Physics.Raycast(transform.position, rayDir, out hit,3.0f))
			{
				//attack the Obstacle
				if((hit.transform.tag == "Obstacle")||(hit.transform.tag == "Death"))
				{
					Vector3 smokePos = new Vector3(transform.position.x, 
					                               transform.position.y, 
					                               transform.position.z);
					
					// Both dust effects take their prefab's rotation, play at the chameleon's
					// position and are removed after 0.8 s.
					ParticleSystem landingSmoke = Instantiate(particles[(int)particle.jump1], smokePos, particles[(int)particle.jump1].transform.rotation) as ParticleSystem;
					ParticleSystem attackDust = Instantiate(particles[(int)particle.jump2], smokePos, particles[(int)particle.jump2].transform.rotation) as ParticleSystem;
					
					landingSmoke.Play();
					attackDust.Play();
					Destroy(landingSmoke.gameObject, 0.8f);
					Destroy(attackDust.gameObject, 0.8f);
					gameObject.animation.Play("J_AttackTongue");
					
					// An impulse of magnitude 10 is added on every call where the ray hits, so
					// hits on several calls in a row each add another push.
					gameObject.rigidbody.AddRelativeForce(gameObject.transform.up * 10.0f, ForceMode.Impulse);
					PlayJumpSound();
				}
			}
			
			//do not run if attacking the player
			if(!animation.IsPlaying("J_AttackTongue") && !animation.IsPlaying("J_AttackTail1"))
			{
				// Running is shown only when neither tongue nor tail attack is playing. The dust
				// instance is made once, then moved each call to match the position and rotation
				// of the source particle object.
				gameObject.animation.Play("J_TipToeStab1");
				if(running == null)
				{
					running = Instantiate(particles[(int)particle.run], particles[(int)particle.run].transform.position, particles[(int)particle.run].transform.rotation) as ParticleSystem;
					running.Play();
				}
				else
				{
					running.gameObject.transform.position = particles[(int)particle.run].transform.position;
					running.gameObject.transform.rotation = particles[(int)particle.run].transform.rotation;
				}
				
			}
			else
			{
				// Attacking removes the dust effect. A destroyed object compares equal to null, so
				// a fresh one is made the next time running resumes.
				if(running != null)
					Destroy(running.gameObject);

			}
			
			// Forward progress stops and Die runs once dead is set. x and z are then reset again,
			// so only physics changes the height.
			if(!dead)
			enemyPosition += Time.deltaTime * enemySpeed;
			else if(dead == true)
			{
				Die();
			}
			
			transform.position = new Vector3(enemyfloorPosition.x, 
			                                 rigidbody.transform.position.y, 
			                                 enemyfloorPosition.z);
			
			PlayMovementSound();
		}
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The death-flag handling matches the bird: delayDeath wins over the height reset once
		// 0.45 s have passed.
		if(transform.position.y > deathHeight)
			dead = false;
		
		if((delayDeath != 0) && (Time.time - delayDeath) > 0.45f)
		{
			dead = true;
		}	
		if(playerOne == null)
			playerOne = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>();
		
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
				// Out of atkVal range the tongue stance clip is replayed each frame; inside the
				// range Attack takes over.
				gameObject.animation.Play("J_TongueStance1");
			}

			if(dead == true)
			{
				Die();
			}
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
			GameObject[] enemyKillCounters = GameObject.FindGameObjectsWithTag("EnemyKillCount");
			foreach(GameObject enemyKillCount in enemyKillCounters)
				enemyKillCount.GetComponent<EnemiesKilled>().NewKill(enemyLevel);
		}
		
		Vector3 deathPos = new Vector3(transform.position.x, transform.position.y+.5f, transform.position.z);
		//particles[0] is DeathSmoke
		ParticleSystem smokeFX = Instantiate(particles[(int)particle.death], deathPos, Quaternion.identity) as ParticleSystem;
		
		//Add an audio source
		if(enemyDeathSound != null)
		{
			// With sounds off, the death clip still plays but muted. This smoke lasts 2 s before
			// it is destroyed.
			smokeFX.gameObject.AddComponent<AudioSource>();
			smokeFX.gameObject.audio.clip = enemyDeathSound;
			smokeFX.gameObject.audio.Play();
			if(!levelSettings.soundsPlay)
				smokeFX.audio.mute = true;
			smokeFX.Play();
		}
		
		smokeFX.Play();
		Destroy(smokeFX.gameObject, 2.0f);
		
		//let the level settings know this enemy was killed
		levelSettings.enemiesKilled = levelSettings.enemiesKilled + 1;
		Destroy(gameObject);
		if(running != null)
			Destroy(running.gameObject);
	}
}
