/*
 * Implements a pig enemy. Start caches its animation states, builds a four-pip health bar and
 * randomly sets jumpingAttack. While tagged EnemyMove, Move runs it along the path with jumps over
 * obstacles, using the floor point stored by EnemyFloorAndRotation. Once hits retag it EnemyStand,
 * Update turns it toward the player and attacks. Death is reached either by a Death collision
 * after a hit, or by the delay that LoseHealth starts in delayDeath; Die then reports the kill and
 * removes the object.
 */
using UnityEngine;

[System.Serializable]
public class PigEnemy : EnemyClass {
	
	
	AnimationState attackState;
	AnimationState jumpState;
	AnimationState fallState;
	AnimationState attack2State;
	AnimationState flopState;
	AnimationState flopjumpState;
	AnimationState floprunState;
	AnimationState flopslideState;
	AnimationState flopwarningState;
	AnimationState thrustState;
	AnimationState waddleState;
	AnimationState rununarmedState;
	
	
	// Use this for initialization
	void Start () {
		playerOne = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>();
		levelSettings = GameObject.FindGameObjectWithTag("Settings").GetComponent<Settings>();
		
		// Each state is cached with its speed, start time, wrap mode and blend mode; the one-shot
		// moves use WrapMode.Once, and the waddle and run loops use Loop.
		attackState = animation["J_AttackThrust1"];
		attackState.speed = 1.0f;
		attackState.time = 1.0f;
		attackState.wrapMode = WrapMode.Once;
		attackState.blendMode = AnimationBlendMode.Blend;
		
		jumpState = animation["C_Jump"];
		jumpState.speed = 3.0f;
		jumpState.time = 1.0f;
		jumpState.wrapMode = WrapMode.Once;
		jumpState.blendMode = AnimationBlendMode.Blend;
		
		fallState = animation["C_Fall"];
		fallState.speed = 3.0f;
		fallState.time = 1.0f;
		fallState.wrapMode = WrapMode.Once;
		fallState.blendMode = AnimationBlendMode.Blend;
		
		attack2State = animation["J_AttackThrust2"];
		attack2State.speed = 2.0f;
		attack2State.time = 1.0f;
		attack2State.wrapMode = WrapMode.Once;
		attack2State.blendMode = AnimationBlendMode.Blend;
		
		flopState = animation["J_BellyFlop1"];
		flopState.speed = 1.0f;
		flopState.time = 1.0f;
		flopState.wrapMode = WrapMode.Once;
		flopState.blendMode = AnimationBlendMode.Blend;
		
		flopjumpState = animation["J_BellyFlopJump"];
		flopjumpState.speed = 1.0f;
		flopjumpState.time = 1.0f;
		flopjumpState.wrapMode = WrapMode.Once;
		flopjumpState.blendMode = AnimationBlendMode.Blend;
		
		floprunState = animation["J_BellyFlopRun"];
		floprunState.speed = 1.0f;
		floprunState.time = 1.0f;
		floprunState.wrapMode = WrapMode.Once;
		floprunState.blendMode = AnimationBlendMode.Blend;
		
		flopslideState = animation["J_BellyFlopSlide"];
		flopslideState.speed = 2.0f;
		flopslideState.time = 1.0f;
		flopslideState.wrapMode = WrapMode.Once;
		flopslideState.blendMode = AnimationBlendMode.Blend;
		
		flopwarningState = animation["J_BellyFlopWarning"];
		flopwarningState.speed = 1.0f;
		flopwarningState.time = 1.0f;
		flopwarningState.wrapMode = WrapMode.Once;
		flopwarningState.blendMode = AnimationBlendMode.Blend;
		
		thrustState = animation["J_ThrustWarning"];
		thrustState.speed = 1.0f;
		thrustState.time = 1.0f;
		thrustState.wrapMode = WrapMode.Loop;
		thrustState.blendMode = AnimationBlendMode.Blend;
		
		waddleState = animation["J_Waddle"];
		waddleState.speed = 1.0f;
		waddleState.time = 1.0f;
		waddleState.wrapMode = WrapMode.Loop;
		waddleState.blendMode = AnimationBlendMode.Blend;
		
		// Assigns the inherited runState field rather than a local one.
		runState = animation["J_RunCharge"];
		runState.speed = 3.0f;
		runState.time = 1.0f;
		runState.wrapMode = WrapMode.Loop;
		runState.blendMode = AnimationBlendMode.Blend;
		
		rununarmedState = animation["J_RunUnarmed"];
		rununarmedState.speed = 1.0f;
		rununarmedState.time = 1.0f;
		rununarmedState.wrapMode = WrapMode.Loop;
		rununarmedState.blendMode = AnimationBlendMode.Blend;
		
		myHealthObjects = new GameObject[4];
		
		myHealthObjects[0] = Instantiate(healthObject) as GameObject;
		myHealthObjects[1] = Instantiate(healthObject) as GameObject;
		myHealthObjects[2] = Instantiate(healthObject) as GameObject;
		myHealthObjects[3] = Instantiate(healthObject) as GameObject;
		
		for(int i = 0; i < myHealthObjects.Length; i++){
			myHealthObjects[i].transform.parent = transform;
		}
		
		// The four pips form a two-by-two grid above the head, with index 0 at the bottom front
		// and index 3 at the top back.
		myHealthObjects[0].transform.localPosition = new Vector3(0, 1.3f, 0.15f);
		myHealthObjects[1].transform.localPosition = new Vector3(0, 1.3f, -0.15f);
		myHealthObjects[2].transform.localPosition = new Vector3(0, 1.6f, 0.15f);
		myHealthObjects[3].transform.localPosition = new Vector3(0, 1.6f, -0.15f);
		
		UpdateHealthBar();
		
		// Gives about a 50% chance.
		if(Random.value < 0.5f){
			jumpingAttack = true;
		}
	}
	
	
	
	public override void OnCollisionEnter(Collision collision){
		if (collision.gameObject.tag == "Death") {
			// Touching a Death object kills the pig only after it has been hit and knocked out of
			// the EnemyMove state.
			if (tag != "EnemyMove" && wasHit) {
				dead = true;
			}
		}
		
		if (collision.gameObject.tag == "Player") {
			// Both checks run in turn, so one contact can apply both LoseHealth and GetTailWhiped;
			// the whip then only counts if its 0.7 s cooldown has passed.
			if (collision.gameObject.GetComponent<CharacterClass>().isAttacking || 
				collision.gameObject.GetComponent<CharacterClass>().IsSliding() || 
				collision.gameObject.GetComponent<CharacterClass>().IsDiving()) {
					LoseHealth(collision.transform.position);
			}
			
			if (collision.gameObject.GetComponent<CharacterClass>().isDefending) {
				GetTailWhiped(collision.transform.position);
			}
		}
	}
	
	public override void Attack(){
		if(!animation.IsPlaying("J_AttackThrust2") && this.tag != "EnemyMove"){
			gameObject.animation.Play("J_AttackThrust2");
		}
	}
	
	public override void SpecialAttack(){
		if(!animation.IsPlaying("J_BellyFlopSlide")){
			gameObject.animation.Play("J_BellyFlopSlide");
			PlayAttackSounds();
		}
	}
	
	public override void Move(){		

		if(this.tag == "EnemyMove"){
			// Rerolled every call, so the speed varies from frame to frame between enemyMin and
			// enemyMax.
			enemySpeed = Random.Range(enemyMin, enemyMax);			
			velocity = gameObject.rigidbody.velocity.y;
			// The ray points forward and upward at 45 degrees and reaches 3 units.
			Vector3 tempDirection = transform.TransformDirection(Vector3.forward + Vector3.up);
			RaycastHit tempHit;
			if(Physics.Raycast(transform.position, tempDirection, out tempHit, 3.0f)){
				if(tempHit.transform.tag == "Obstacle" || tempHit.transform.tag == "Death" || tempHit.transform.tag == "EnemyStand"){
					Vector3 jumpPosition = new Vector3(transform.position.x, transform.position.y, transform.position.z);
					
					// The jump particles are spawned at the pig's position and removed after 0.8
					// s.
					ParticleSystem throwdown = Instantiate(particles[(int)particle.jump1], jumpPosition, particles[(int)particle.jump1].transform.rotation) as ParticleSystem;
					ParticleSystem throwup = Instantiate(particles[(int)particle.jump2], jumpPosition, particles[(int)particle.jump2].transform.rotation) as ParticleSystem;
					
					throwdown.Play();
					throwup.Play();
					Destroy(throwdown.gameObject, 0.8f);
					Destroy(throwup.gameObject, 0.8f);
					gameObject.animation.Play("C_Jump");
					// Adds an instant velocity change rather than a force scaled by mass.
					gameObject.rigidbody.AddRelativeForce(gameObject.transform.up * 2, ForceMode.VelocityChange);
					PlayJumpSound();
				}
			}
			
			if(!animation.IsPlaying("J_AttackThrust2") && !animation.IsPlaying("C_Jump")){
				gameObject.animation.Play("J_RunCharge");
				
				if(running == null){
					// One running particle is created and then moved each frame to the template's
					// pose; it is destroyed while the attack or jump animation plays, and
					// recreated afterwards.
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
				if(running != null){
					Destroy(running.gameObject);
				}
			}
			
			if(!dead){
				// Example: speed 0.05 at a deltaTime of 0.02 advances the pig by 0.001 of the path
				// per frame.
				enemyPosition = enemyPosition + (Time.deltaTime * enemySpeed);
			}
			else
			{
				Die();
			}
			
			// The horizontal position snaps to the floor point, while the height is left to the
			// rigidbody, so jumps and falls still come from physics.
			transform.position = new Vector3(enemyfloorPosition.x, rigidbody.transform.position.y, enemyfloorPosition.z);
			
			
			PlayMovementSound();
		}
	}
	
	void Update () {
		
		// This clears dead above deathHeight. The delay check below runs afterwards, so an expired
		// delayDeath still sets dead in the same frame.
		if(transform.position.y > deathHeight){
			dead = false;
		}
		
		// A delayDeath of zero means no fatal hit has been taken.
		if(delayDeath != 0 && Time.time - delayDeath > 0.45f){
			dead = true;
		}
		
		if(playerOne == null){
			playerOne = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>();	
		}
		
		// The death checks above still run while paused; only the sound and the standing behaviour
		// are skipped.
		if (isPaused) {
			return;
		}
		
		PlayIdleSounds();
		
		float distance = Vector3.Distance(transform.position, playerOne.transform.position);
		
		if(this.tag == "EnemyStand"){
			if(distance <= atkVal){
				Attack();
			}
		
			else
			{
				// When out of range, the standing pig plays the first thrust animation instead of
				// attacking.
				gameObject.animation.Play("J_AttackThrust1");
			}
		
			if(dead){
				Die();
			}
		
			transform.LookAt(playerOne.transform.position);
			transform.eulerAngles = new Vector3(0.0f, transform.eulerAngles.y, 0.0f);
		}
	}
	
	void Die(){
		// The kill report is guarded so each pig counts once, but enemiesKilled below is
		// incremented on every call.
		if(!addedToKillList){
			addedToKillList = true;
			foreach(GameObject counter in GameObject.FindGameObjectsWithTag("EnemyKillCount")){
				counter.GetComponent<EnemiesKilled>().NewKill(enemyLevel);
			}
		}
		
		Vector3 deathSpawnPoint = new Vector3(transform.position.x,transform.position.y + 0.5f,transform.position.z);
		
		ParticleSystem death = Instantiate(particles[(int)particle.death], deathSpawnPoint, Quaternion.identity) as ParticleSystem;
		if (enemyDeathSound != null) {
			// The death sound sits on the particle object, so it keeps playing after the pig is
			// gone and ends with that object after 2 s.
			death.gameObject.AddComponent<AudioSource>();
			death.gameObject.audio.clip = enemyDeathSound;
			death.gameObject.audio.Play();
			if (!levelSettings.soundsPlay) {
				death.audio.mute = true;	
			}
			death.Play();
		}
		
		death.Play();
		Destroy(death.gameObject, 2);
		levelSettings.enemiesKilled++;
		// Destroy takes effect at the end of the frame, so the running particle cleanup below
		// still runs.
		Destroy(gameObject);
		if(running != null)
		{
			Destroy(running.gameObject);	
		}
	}
}
