/*
 * Drives a two-phase fox boss that rides along a path of transforms. EnemyFloorAndRotation turns
 * the fox toward a point just ahead on the path and finds the floor below it. MoveKart (first
 * phase, on animationControl) and MoveEnemy (second phase, on animationControl2) then advance the
 * path position, snap to that floor and run timed attacks that spawn a bomb or a random obstacle
 * behind the fox. TakeHit lowers lives, turns firstBoss off when the first phase reaches zero and
 * removes physics when the second does. Three audio sources split the looping movement sound,
 * one-shot effects and taunts.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class FoxBoss : MonoBehaviour
{
	/// <summary>
	/// Lowered by TakeHit. Its integer part minus one picks the healthBarStates texture.
	/// </summary>
	public float lives = 10;
	public bool bombReady = true;

	public List<Transform> enemyPath;
	public GameObject enemyModel;
	public GameObject animationControl;
	public GameObject animationControl2;
 
	public CharacterClass playerOne;

	public float EnemySpeed; 

	private int number_of_attacks;
	private int health;
	/// <summary>
	/// Seconds accumulated from Time.deltaTime by MoveKart or MoveEnemy. The attack timers are
	/// measured against it.
	/// </summary>
	private float sceneTimer;
	public float rateoffire = 5;
	public float rateofdrop = 2;
	/// <summary>
	/// Values of sceneTimer at the last drop and the last throw. An attack is due once sceneTimer
	/// has moved rateofdrop or rateoffire seconds past them.
	/// </summary>
	public float droptimer;
	public float throwtimer;
	public bool bombThrow;
	public bool enemyDrop;
	public bool enemyFire;
	private string ENEMY_CONTROLS;
	public float enemySpeed;
	public float enemyMin;
	public float enemyMax;

	/// <summary>
	/// Distance along the path in whole laps plus a fraction. It only grows, and
	/// EnemyFloorAndRotation wraps it with % 1.
	/// </summary>
	public float enemyPosition;
	private float lookAheadAmount = 0.01f;
	private float rayLength = 5.0f;
	private RaycastHit hit;
	private Vector3 enemyfloorPosition;

	/// <summary>
	/// Selects the phase: true sends hit reactions to animationControl, false sends them to
	/// animationControl2. TakeHit sets it to false.
	/// </summary>
	public bool firstBoss = true;

	private bool dead;

	public GameObject bombPlace;
	public GameObject bombPlace2;
	public Projectile bullet;
	public Projectile[] bullets;
	
	public float runAnimation_speed;
	public float runAnimation_time;
	public float dropAnimation_speed;
	public float dropAnimation_time;
	public float throwAnimation_speed;
	public float throwAnimation_time;
	public float hitAnimation_speed;
	public float hitAnimation_time;
	public float run2Animation_speed;
	public float run2Animation_time;
	public float runAttackAnimation_speed;
	public float runAttackAnimation_time;
	public float deathAnimation_time;
	public float deathAnimation_speed;
	
	private AnimationState runState;
	private AnimationState run2State;
	private AnimationState dropState;
	private AnimationState throwState;
	private AnimationState hitState;
	private AnimationState runAttackState;
	private AnimationState deadState;


	/// <summary>
	/// Seconds since level load before MoveKart may throw (attackAfter) or drop (attack2After).
	/// Their difference also offsets droptimer at the path seam.
	/// </summary>
	public float attackAfter = 25;
	public float attack2After = 25;
	private float pathPercent;
	private float tempPath;
	private Vector3 coordinateOnPath;
	private Vector3 lookTarget;
	
	public GameObject healthBar;
	public Texture[] healthBarStates;

	public AudioClip wagonMove;
	public AudioClip wagonDestroyed;
	public AudioClip wagonBump;
	public AudioClip foxRun;
	public AudioClip foxJump;
	public AudioClip foxHit;
	public AudioClip foxTaunt;
	public AudioClip foxTossOne;
	public AudioClip foxTossTwo;
	public AudioClip foxDefeat;

	private AudioSource movingSource;
	private AudioSource soundSource;
	private AudioSource idleSource;

	private float lastTauntAt;
	
	public GameObject cartExplosion;
	public GameObject[] obstacle;
	public GameObject bomb;
	private Transform playerMesh;
	

	// Use this for initialization
	void Start () {
		playerOne = FindObjectOfType(typeof(CharacterClass)) as CharacterClass;
		bombPlace = GameObject.Find("PlacedBomb");
		bombPlace2 = GameObject.Find("PlacedBomb2");

		// Each state takes its speed and start time from the inspector fields. The ride and run
		// clips loop; attacks, hits and death play Once.
		runState = animationControl.animation["J_FoxRide1"];
		runState.speed = runAnimation_speed;
		runState.time = runAnimation_time;
		runState.wrapMode = WrapMode.Loop;
		runState.blendMode = AnimationBlendMode.Blend;
		animationControl.animation.Play("J_FoxRide1");

		dropState = animationControl.animation["J_AttackBump1"];
		dropState.speed = dropAnimation_speed;
		dropState.time = dropAnimation_time;
		dropState.wrapMode = WrapMode.Once;
		dropState.blendMode = AnimationBlendMode.Blend;			

		throwState = animationControl.animation["J_AttackDig1"];
		throwState.time = throwAnimation_time;
		throwState.speed = throwAnimation_speed;
		throwState.wrapMode = WrapMode.Once;
		throwState.blendMode = AnimationBlendMode.Blend;

		hitState = animationControl.animation["J_FoxHit1"];
		hitState.time = hitAnimation_time;
		hitState.speed = hitAnimation_speed;
		hitState.wrapMode = WrapMode.Once;
		hitState.blendMode = AnimationBlendMode.Blend;
		
		run2State = animationControl2.animation["J_FoxRun1"];
		run2State.speed = run2Animation_speed;
		run2State.time = run2Animation_time;
		run2State.wrapMode = WrapMode.Loop;
		run2State.blendMode = AnimationBlendMode.Blend;
		
		// throwState and hitState are assigned again from animationControl2, so after Start they
		// hold the second controller's states. The first controller's states keep the settings
		// made above.
		throwState = animationControl2.animation["J_AttackDig1"];
		throwState.time = throwAnimation_time;
		throwState.speed = throwAnimation_speed;
		throwState.wrapMode = WrapMode.Once;
		throwState.blendMode = AnimationBlendMode.Blend;
		
		runAttackState = animationControl2.animation["J_FoxRunAttack1"];
		runAttackState.time = runAttackAnimation_time;
		runAttackState.speed = runAttackAnimation_speed;
		runAttackState.wrapMode = WrapMode.Once;
		runAttackState.blendMode = AnimationBlendMode.Blend;
		
		hitState = animationControl2.animation["J_FoxHit1"];
		hitState.time = hitAnimation_time;
		hitState.speed = hitAnimation_speed;
		hitState.wrapMode = WrapMode.Once;
		hitState.blendMode = AnimationBlendMode.Blend;
		
		deadState = animationControl2.animation["J_FoxRunHit2"];
		deadState.time = deathAnimation_time;
		deadState.speed = deathAnimation_speed;
		deadState.wrapMode = WrapMode.Once;
		deadState.blendMode = AnimationBlendMode.Blend;
							
		
		// Stopping both controllers also ends the ride clip played above. MoveKart starts it again
		// once no attack clip is playing.
		animationControl.animation.Stop();
		animationControl2.animation.Stop();

		// movingSource loops the wagon sound from the start. soundSource carries one-shot effects
		// and idleSource the taunt.
		movingSource = gameObject.AddComponent<AudioSource>();
		movingSource.clip = wagonMove;
		movingSource.loop = true;
		movingSource.Play();

		soundSource = gameObject.AddComponent<AudioSource>();

		idleSource = gameObject.AddComponent<AudioSource>();
		idleSource.clip = foxTaunt;

		// Sound settings are read once here, and nothing else in this class changes the mute
		// flags.
		var settings = GameObject.Find("Settings").GetComponent<Settings>();
		if (!settings.soundsPlay) {
			movingSource.mute = true;
			soundSource.mute = true;
			idleSource.mute = true;
		}

		// Spawned obstacles and bombs are turned toward this transform.
		playerMesh = GameObject.FindGameObjectWithTag("Player").transform;
	}
	
	public void TakeHit(int damage) {
		if (firstBoss) {
			animationControl.animation.Play("J_FoxHit1");
		} else {
			animationControl2.animation.Play("J_FoxHit1");
		}
		lives -= damage;
		
		// Only an exact zero matches. With lives 1 and damage 2, lives becomes -1 and neither
		// phase branch runs, though SetHealthBarRenderer still hides the bar.
		if (lives == 0 && firstBoss)
		{
			soundSource.clip = wagonDestroyed;
			if (!soundSource.isPlaying)
				soundSource.Play();
			
			Instantiate(cartExplosion, transform.position, Quaternion.identity);
			
			// Transition to 2nd phase
			firstBoss = false;		
		}
		else if (lives == 0 && !firstBoss)
		{
			soundSource.clip = foxDefeat;
			if (!soundSource.isPlaying)
				soundSource.Play();
			
			// Removes only the Rigidbody and Collider components, leaving the object and its
			// scripts in place.
			Destroy(rigidbody);
			Destroy(collider);
		}
		
		SetHealthBarRenderer();
		
		// Set and played only when nothing else is playing, so the explosion or defeat clip set
		// just above is not cut off.
		if (!soundSource.isPlaying) {
			soundSource.clip = foxHit;
			soundSource.Play();	
		}
	}
	
	public void PauseMovementSound() {
		movingSource.Pause();
	}
	
	public void ResumeMovementSound() {
		movingSource.Play();
	}
	
	public void SetHealthBarRenderer() {
		if (lives > 0) {
			// The cast binds before the subtraction: lives 10 gives index 9 and lives 1 gives
			// index 0, so healthBarStates needs one texture per life point.
			healthBar.renderer.material.mainTexture = healthBarStates[(int) lives-1];
			healthBar.renderer.enabled = true;
		}
		else {
			healthBar.renderer.enabled = false;
		}
	}
	
	// 2nd phase
	
	public void EnemyFloorAndRotation()
	{
		// First, normalize the current percentage (pathPercent could be say 1.2 if we started at 20% on a 100% path)
		// We then modulus this value by 1 in order to "normalize" it into a 0.0 to 1.0 format
		pathPercent = (enemyPosition) % 1;
		
		
		// Second, calculate a temp path which is just a little bit ahead of where we currently are
		tempPath = (pathPercent + lookAheadAmount) % 1;
		
		// Now get our current position as a vector based upon our current path traveled	
		coordinateOnPath = iTween.PointOnPath(enemyPath, pathPercent);
		
		// Now get a look target vector point as another real position which is just slightly ahead ( little lookAheadAmount) of our current position	
		lookTarget = iTween.PointOnPath(enemyPath, tempPath);
		
		// Now to look at the lookTarget, in realtime as the vehicle is moving
		transform.LookAt(lookTarget);
		
		// LookAt has already aimed at lookTarget. Near the end of a lap that point wraps to the
		// path start, e.g. pathPercent 0.995 gives tempPath 0.005. The angles are written back in
		// their own x, y and z slots, so the facing stays as LookAt left it.
		var leftRight = transform.eulerAngles.y;
		var upDown = transform.eulerAngles.x;
		var mouthUpDown = transform.eulerAngles.z;
		
		transform.eulerAngles = new Vector3(upDown,leftRight,mouthUpDown);

		// Okay! Now to smoothy update our position, we setup a ray pointing down, and move in relation to any object we collide with
		if (Physics.Raycast(coordinateOnPath, -Vector3.up, out hit, rayLength))
		{
			// If no collider lies within rayLength (5 units) below the path point,
			// enemyfloorPosition keeps its previous value, and the fox stays at its last x and z.
			enemyfloorPosition = hit.point;
		}		
		
	}
	
	/// <summary>
	/// Uses pathPercent and enemyfloorPosition as last computed by EnemyFloorAndRotation, so that
	/// method has to run for the fox to follow the path. A new speed between enemyMin and enemyMax
	/// is drawn on every call.
	/// </summary>
	public void MoveKart () {
		enemySpeed= Random.Range(enemyMin, enemyMax);
		sceneTimer += Time.deltaTime;
		if(!dead){
		enemyPosition= enemyPosition + Time.deltaTime * enemySpeed;
	}
		// Only x and z follow the floor hit. Height stays as it is.
		transform.position = new Vector3(enemyfloorPosition.x,transform.position.y, enemyfloorPosition.z);
		
		
		
		
		// Within 3% of the lap seam, no attack is considered and both timers restart. With
		// attackAfter 25 and attack2After 30, droptimer lands 5 seconds past sceneTimer, so the
		// first drop after leaving the seam waits rateofdrop plus 5 seconds.
		if(pathPercent >= 0.97 || pathPercent < 0.03)
		{		
			throwtimer = sceneTimer;
			droptimer = sceneTimer + attack2After - attackAfter;
		}
		
		else
		
		{
		
		// fwd points along the fox's local back. A throw needs some collider within 10 units
		// behind it, as well as attackAfter seconds since level load.
		var fwd = transform.TransformDirection(-Vector3.forward);
		// The dig clip starts one second before the throw is released. With rateoffire 5, it plays
		// from 4 seconds after the last throw and the throw comes at 5.
		if(sceneTimer- throwtimer >= (rateoffire - 1) && Physics.Raycast(transform.position, fwd, 10) && Time.timeSinceLevelLoad > attackAfter)
			animationControl.animation.Play("J_AttackDig1");
		
		if(sceneTimer- throwtimer >= rateoffire && Physics.Raycast(transform.position, fwd, 10) && Time.timeSinceLevelLoad > attackAfter)
		{
			throwtimer = sceneTimer;
			enemyFire = true;
			bombThrow = false;
		
		}

		// Drops need no raycast. The bump clip leads the drop by half a second.
		if(sceneTimer- droptimer >= rateofdrop - 0.5f && Time.timeSinceLevelLoad > attack2After)
			animationControl.animation.Play("J_AttackBump1");
		
		if(sceneTimer- droptimer >= rateofdrop && Time.timeSinceLevelLoad > attack2After)
		{
		
			droptimer = sceneTimer;
			enemyDrop = true;
			bombReady = false;
			
		
		}
		
		// Play fox animation after doing jump attack
		if (!animationControl.animation.IsPlaying("J_AttackBump1") && !animationControl.animation.IsPlaying("J_AttackDig1")) {
			// Taunts only when the ride clip is not already playing, as right after an attack clip
			// ends. More than 10 + Random.Range(0, 10) seconds must have passed since the last
			// taunt; the integer range makes that 10 to 19 seconds.
			if (!animationControl.animation.IsPlaying("J_FoxRide1") && Time.time - lastTauntAt > 10 + Random.Range(0, 10)) {
				idleSource.clip = foxTaunt;
				
				if (!idleSource.isPlaying)
					idleSource.Play();
				
				lastTauntAt = Time.time;
			}			
			animationControl.animation.Play("J_FoxRide1");
		}
		// enemyDrop is handled before enemyFire. If both are set in one frame, the throw stays
		// pending and is spawned on the next call.
		if(enemyDrop == true && enemyPath!= null)
		{
			// Instantiate obstacle behind fox and turn it to player's location
			int random_obstacle = Random.Range(0, obstacle.Length);
			
			// Spawned 0.01 of the path behind the fox and 1 unit up. The seam window keeps
			// pathPercent at 0.03 or more here, so pathPercent - 0.01 stays inside the path.
			Vector3 pos = iTween.PointOnPath(enemyPath , pathPercent - 0.01f) + new Vector3(0, 1, 0);
			// Random.Range with int bounds excludes the upper bound, so any element of obstacle
			// can be chosen.
			GameObject newObject = Instantiate(obstacle[random_obstacle] , pos , Quaternion.identity) as GameObject;
			newObject.transform.LookAt(playerMesh);
			
			enemyDrop = false;
			
			soundSource.clip = foxTossOne;
			if (!soundSource.isPlaying)
				soundSource.Play();
		}
		else if(enemyFire == true && enemyPath!= null)
		{
			
			//Instantiate bullet behind fox and launch it to player's location
			
			Vector3 pos = iTween.PointOnPath(enemyPath , pathPercent - 0.01f) + new Vector3(0, 1, 0);
			GameObject newObject = Instantiate (bomb , pos , Quaternion.identity) as GameObject;
			newObject.transform.LookAt(playerMesh);

			enemyFire = false;
			
			soundSource.clip = foxTossTwo;
			if (!soundSource.isPlaying)
				soundSource.Play();
		}
		}
	
	}
	
	// Final level
	
	public void MoveEnemy () {
		
		if (dead) {
			return;
		}

		// Runs on the first call: the wagon-destroyed clip plays and the looping movement sound
		// switches to foxRun. After that the clip check no longer matches.
		if (movingSource.clip != foxRun) {
			soundSource.clip = wagonDestroyed;
			soundSource.Play();
			
			movingSource.clip = foxRun;
			movingSource.Play();
		}
		
		enemySpeed= Random.Range(enemyMin, enemyMax);
		sceneTimer += Time.deltaTime;
		if(!dead){
		enemyPosition= enemyPosition + Time.deltaTime * enemySpeed;
	}
		transform.position = new Vector3(enemyfloorPosition.x,transform.position.y, enemyfloorPosition.z);

		
		
			// Same seam rule as MoveKart. Unlike MoveKart, no attack here waits for attackAfter or
			// attack2After since level load.
			if(pathPercent >= 0.97 || pathPercent < 0.03)
		{		
			throwtimer = sceneTimer;
			droptimer = sceneTimer + attack2After - attackAfter;
		}
		
		else
		
		{
		
		var fwd = transform.TransformDirection(-Vector3.forward);
		if(sceneTimer- throwtimer >= (rateoffire - 1) && Physics.Raycast(transform.position, fwd, 10))
			animationControl2.animation.Play("J_FoxRunAttack1");
	
		
		if(sceneTimer- throwtimer >= rateoffire && Physics.Raycast(transform.position, fwd, 10))
		{
			throwtimer = sceneTimer;
			enemyFire = true;
			bombThrow = false;
		
		}

		// The run attack clip doubles as the drop lead-in, started half a second early unless the
		// dig state on animationControl2 is enabled.
		if(sceneTimer- droptimer >= rateofdrop - 0.5f && !animationControl2.animation["J_AttackDig1"].enabled)
			animationControl2.animation.Play("J_FoxRunAttack1");
		
		
		
		if(sceneTimer- droptimer >= rateofdrop)
		{
		
			droptimer = sceneTimer;
			enemyDrop = true;
			bombReady = false;
			
		
		}
		
		// Play fox animation after doing jump attack
		if (!animationControl2.animation.IsPlaying("J_FoxRunAttack1")) {
			if (!animationControl2.animation.IsPlaying("J_FoxRun1") && Time.time - lastTauntAt > 10 + Random.Range(0, 10)) {
				idleSource.clip = foxTaunt;

				if (!idleSource.isPlaying)
					idleSource.Play();

				lastTauntAt = Time.time;
			}			
			animationControl2.animation.Play("J_FoxRun1");
		}
		if(enemyDrop == true && enemyPath!= null)
		{
			// Instantiate obstacle behind fox and turn it to player's location
			int random_obstacle = Random.Range(0, obstacle.Length);

			Vector3 pos = iTween.PointOnPath(enemyPath , pathPercent - 0.01f) + new Vector3(0, 1, 0);

			GameObject newObject = Instantiate(obstacle[random_obstacle] , pos , Quaternion.identity) as GameObject;
			
			newObject.transform.LookAt(playerMesh);

			enemyDrop = false;

			soundSource.clip = foxTossOne;
			if (!soundSource.isPlaying)
				soundSource.Play();

		}
		else if(enemyFire == true && enemyPath!= null)
		{
			
			//Instantiate bullet behind fox and launch it to player's location
			
			Vector3 pos = iTween.PointOnPath(enemyPath , pathPercent - 0.01f) + new Vector3(0, 1, 0);
			GameObject newObject = Instantiate (bomb , pos , Quaternion.identity) as GameObject;
			
			newObject.transform.LookAt(playerMesh);

			enemyFire = false;

			soundSource.clip = foxTossTwo;
			if (!soundSource.isPlaying)
				soundSource.Play();
		}
		}
		
	}
	
	/// <summary>
	/// Sets dead, so MoveEnemy returns at once and enemyPosition stops advancing, then plays the
	/// death state configured in Start.
	/// </summary>
	public void Die() {
		dead = true;
		animationControl2.animation.Play("J_FoxRunHit2");
	}
		
}
