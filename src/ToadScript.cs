/*
 * Drives a toad boss held at a fixed X/Z spot. It plays named clips and jumps when its callers
 * ask, and loses lives to shells and projectiles. The first time its lives run out it switches to
 * a second stage with 13 lives and an angry material; the second time it dies. Start sets up nine
 * animation states from inspector speed/time pairs. Update pins the position, checks lives, sinks
 * the body after death and finishes the material swap. Boss2Controller and ScoreDisplay are found
 * by object name and told about hits, death and game end.
 */
using UnityEngine;

[System.Serializable]
public class ToadScript : MonoBehaviour {
	public CharacterClass playerOne;
	private Vector3 lookTarget;
	public float rotationSpeed;
	public float speedUp;
	public float lives;
	private Vector3 location;
	private Vector3 destination;
	private Vector3 whatever;
	public Transform tongue;
	public Vector3 originalTongue;
	public Transform mouth;
	public Vector3 originalMouth;
	public float tongueAnimation_speed;
	public float tongueAnimation_time;
	public float waveWarning_speed;
	public float waveWarning_time;
	public float waveJump_speed;
	public float waveJump_time;
	public float waveFall_speed;
	public float waveFall_time;
	public float waveLand_speed;
	public float waveLand_time;
	public float singleWave_speed;
	public float singleWave_time;
	public float doubleWave_speed;
	public float doubleWave_time;
	public float hit_speed;
	public float hit_time;
	public float dead_speed;
	public float dead_time;
	public AudioClip hitSound;
	public AudioClip deadSound;
	public AudioClip switchSound;
	private AnimationState tongueState;
	private AnimationState warningState;
	private AnimationState jumpState;
	private AnimationState fallState;
	private AnimationState landState;
	private AnimationState singleState;
	private AnimationState doubleState;
	private AnimationState hitState;
	private AnimationState deadState;
	private bool postGameCalled = false;
	private bool isDead = false;
	/// <summary>
	/// timeOfDeath stays 0 until Die sets it, and the game end waits afterDeathDelay (4 s) after
	/// that moment.
	/// </summary>
	private float timeOfDeath = 0f;
	private float afterDeathDelay = 4f;
	public GameObject healthBar;
	public Texture[] healthBarStates;
	public GameObject tongueHitParticle;
	public GameObject shellHitParticle;
	public GameObject shutikenHitParticle;
	public GameObject bar;
	public GameObject target;
	public Transform leaf;
	public GameObject bubbleParticle;
	private bool spawnedBubbles = false;
	
	private bool hasSwitched = false;
	public Material angryMaterial;
	public GameObject toad;
	public GameObject switchParticle;
	/// <summary>
	/// A value of 0 means no material swap is pending. Switch stores Time.time here, and
	/// FinishSwitch clears it.
	/// </summary>
	private float startSwitch = 0f;
	
	// Use this for initialization
	void Start () {
		playerOne = FindObjectOfType(typeof(CharacterClass)) as CharacterClass;
		// States are looked up by clip name, so each string must match a clip on the Animation
		// component.
		tongueState = animation["tounge"];
		tongueState.speed = tongueAnimation_speed;
		tongueState.time = tongueAnimation_time;
		tongueState.wrapMode = WrapMode.PingPong;
		tongueState.blendMode= AnimationBlendMode.Blend;
		
		warningState = animation["BF_warning"];
		warningState.speed = waveWarning_speed;
		warningState.time = waveWarning_time;
		warningState.wrapMode = WrapMode.PingPong;
		warningState.blendMode = AnimationBlendMode.Blend;
		
		jumpState = animation["BF_Jump"];
		jumpState.speed = waveJump_speed;
		jumpState.time = waveJump_time;
		jumpState.wrapMode = WrapMode.PingPong;
		jumpState.blendMode = AnimationBlendMode.Blend;
		
		fallState = animation["BF_FallLoop"];
		fallState.speed = waveFall_speed;
		fallState.time = waveFall_time;
		fallState.wrapMode = WrapMode.Loop;
		fallState.blendMode  = AnimationBlendMode.Blend;
		
		landState = animation["BF_Land"];
		landState.speed = waveLand_speed;
		landState.time = waveLand_time;
		landState.wrapMode = WrapMode.PingPong;
		landState.blendMode  = AnimationBlendMode.Blend;
		
		singleState = animation["stomp1"];
		singleState.speed = singleWave_speed;
		singleState.time = singleWave_time;
		singleState.wrapMode = WrapMode.PingPong;
		singleState.blendMode  = AnimationBlendMode.Blend;
		
		doubleState = animation["stomp2"];
		doubleState.speed = doubleWave_speed;
		doubleState.time  = doubleWave_time;
		doubleState.wrapMode = WrapMode.PingPong;
		doubleState.blendMode = AnimationBlendMode.Blend;
		
		hitState = animation["Hit1"];
		hitState.speed = hit_speed;
		hitState.time = hit_time;
		// Layer 1 lets the hit clip play over the layer-0 clips instead of replacing them.
		hitState.layer = 1;
		hitState.wrapMode = WrapMode.PingPong;
		hitState.blendMode = AnimationBlendMode.Blend;
		
		deadState = animation["HIt2"];
		deadState.speed = dead_speed;
		deadState.time = dead_time;
		deadState.wrapMode = WrapMode.Once;
		deadState.blendMode = AnimationBlendMode.Blend;
		
		
		// The toad faces the player once at start. The tongue and mouth positions are stored in
		// world space.
		transform.LookAt(playerOne.transform.position);
		originalTongue = tongue.transform.position;
		originalMouth = mouth.transform.position;
	}
	
	/// <summary>
	/// Turns the toad toward the player by at most rotationSpeed degrees per call. The Y component
	/// is dropped, so the toad only turns around the vertical axis.
	/// </summary>
	public void EnemyRotation()
	{
		destination = playerOne.transform.position;		
		location = transform.position;	
		Vector3 direction = destination - location;
		whatever = Vector3.RotateTowards (transform.forward, direction,	Mathf.Deg2Rad * rotationSpeed, 1f);
		Vector3 theDestination = new Vector3(whatever.x, 0, whatever.z);
		transform.rotation = Quaternion.LookRotation (theDestination);
	}
	
	public void Tongue()
	{
		if(!animation.IsPlaying("tounge"))
		{
			gameObject.animation.Play("tounge");
		}
	}
	
	/// <summary>
	/// An AnimationState is enabled while its clip is active, so this reports whether that clip is
	/// currently running.
	/// </summary>
	public bool IsAnimationPlaying(string anim)
	{
		if(gameObject.animation[anim].enabled)
			return true;
		else
			return false;
		
		
	}
	
	public bool Warning()
	{
		gameObject.animation.Play("BF_warning");
		return true;
	}
	
	public bool Jump()
	{
		gameObject.animation.Play("BF_Jump");
		// The push lifts the body, and Update keeps only the height change because X and Z are
		// pinned every frame.
		rigidbody.AddRelativeForce(transform.up * 1400f);
		return true;
	}
	
	public bool Fall()
	{
		gameObject.animation.Play("BF_FallLoop");
		return true;
	}
	
	public bool Land()
	{
		gameObject.animation.Play("BF_Land");
		return true;
	}
	
	public void Stomp1()
	{
		gameObject.animation.Play("stomp1");
	}
	
	public void Stomp2()
	{
		gameObject.animation.Play("stomp2");
	}
	
	public void Idle()
	{
		gameObject.animation.Play("Idle");
	}
	
	/// <summary>
	/// Turning the collider into a trigger and switching gravity off stops physics from holding the
	/// body up, so Update can sink it by hand. The kill also adds 200 to the score and ends the
	/// level early.
	/// </summary>
	public void Die()
	{
		gameObject.animation.Play("HIt2");
		GameObject.Find("BossController").GetComponent<Boss2Controller>().BossDead();
		timeOfDeath = Time.time;
		isDead = true;
		audio.clip = deadSound;
		if(!audio.isPlaying)
			audio.Play ();
		collider.isTrigger = true;
		rigidbody.useGravity = false;
		bar.renderer.enabled = false;
		target.renderer.enabled = false;
		GameObject.Find("ScoreDisplay").GetComponent<ScoreDisplay>().NewKillScore(200);
		GameObject.Find("ScoreDisplay").GetComponent<ScoreDisplay>().EndLevelFast();
	}
	
	public void SpeedRotate()
	{
		// Takes a point on the player's path 0.1 ahead, wrapped into 0–1 (pathPosition 0.95 gives
		// 0.05). It then turns away from the direction from that point to the player, at most
		// speedUp degrees per call, and only around the vertical axis.
		float start = (playerOne.pathPosition + 0.1f)%1;
		destination = playerOne.transform.position;		
		location = iTween.PointOnPath(playerOne.controlsPath, start);	
		Vector3 direction = destination - location;
		whatever = Vector3.RotateTowards (transform.forward, -direction,
			Mathf.Deg2Rad * speedUp, 1f);
		Vector3 theDestination = new Vector3(whatever.x, 0, whatever.z);
		transform.rotation = Quaternion.LookRotation (theDestination);
	}
	// Update is called once per frame
	public void Update () 
	{
		// X and Z are pinned while the toad is alive, so forces such as the jump only change its
		// height.
		if(!isDead)
			transform.position = new Vector3(13.09535f, rigidbody.transform.position.y, -16.66348f);
		// hasSwitched decides the stage: the first time lives reach zero the toad refills to 13
		// lives, and the second time it dies.
		if(lives <= 0 && !isDead)
		{
			if(hasSwitched)
				Die();
			else
				Switch ();
		}
		
		// postGameCalled makes EndGame run only once, four seconds after death.
		if(Time.time - timeOfDeath > afterDeathDelay && !postGameCalled && isDead)
		{
			GameObject.Find("BossController").GetComponent<Boss2Controller>().EndGame();
			postGameCalled = true;
		}
		
		if(isDead)
		{
			// The body sinks at 20 units/s down to y = -0.5 and at 2 units/s after that. The leaf
			// sinks at 4 units/s along its own down axis.
			if(transform.position.y > -0.5)
				transform.Translate(Vector3.down*Time.deltaTime*20, Space.World);
			else
				transform.Translate(Vector3.down*Time.deltaTime*2, Space.World);
			leaf.Translate(Vector3.down*Time.deltaTime*4);
		}
		
		// Bubbles come either from sinking below -0.4 or from touching Plane_001. spawnedBubbles
		// makes sure only one of these spawns them.
		if(transform.position.y <= -0.4f && !spawnedBubbles && isDead)
		{
			GameObject.Instantiate(bubbleParticle, transform.position, Quaternion.identity);
			collider.enabled = false;
			spawnedBubbles = true;
		}
		
		FinishSwitch ();
	}
	
	private void OnCollisionEnter(Collision collision)
	{
		// A shell costs 2 lives and a player projectile costs 1.
		if (collision.gameObject.tag == "Shell" || collision.gameObject.tag == "PlayerProjectile")
		{
			if(collision.gameObject.tag == "Shell")
			{
				lives-=2;
				GameObject.Instantiate(shellHitParticle, collision.contacts[0].point, Quaternion.identity);
			}
			else
			{
				lives--;
				GameObject.Instantiate(shutikenHitParticle, collision.contacts[0].point, Quaternion.identity);
			}
			
			if(lives > 0)
			{
				audio.clip = hitSound;
				if(!audio.isPlaying)
					audio.Play ();
				// Every hit that leaves the toad alive resets the boss controller's timers.
				GameObject.Find("BossController").GetComponent<Boss2Controller>().ResetTimers();
				// The texture index is lives - 1, with lives cast down to a whole number: 13 lives
				// uses entry 12 and 2.5 lives uses entry 1. After Switch, healthBarStates must
				// therefore hold at least 13 textures.
				healthBar.renderer.material.mainTexture = healthBarStates[(int)lives - 1];
				healthBar.renderer.enabled = true;
			}
			
			// A lethal hit only hides the bar. Update then calls Switch or Die on the next frame.
			if(lives <= 0)
			{
				audio.clip = hitSound;
				if(!audio.isPlaying)
					audio.Play ();
				healthBar.renderer.enabled = false;
			}
		}
	}

	private void OnTriggerEnter(Collider other)
	{
		if(spawnedBubbles)
			return;
		
		if(other.name == "Plane_001")
		{
			GameObject.Instantiate(bubbleParticle, transform.position, Quaternion.identity);
			collider.enabled = false;
			spawnedBubbles = true;
		}
	}
	
	public void TakeTongueHit(Vector3 spot)
	{
		// A tongue hit starts a boss jump only while lives remain, but the particle always
		// appears.
		if(lives > 0)
			GameObject.Find("BossController").GetComponent<Boss2Controller>().StartJump();
		GameObject.Instantiate(tongueHitParticle, spot, Quaternion.identity);
	}
	
	
	// ---------- SWITCHING BOSS STAGE FUNCTIONS ------------
	private void Switch()
	{
		// The second stage starts with 13 lives and shows the health bar full again.
		lives = 13;
		hasSwitched = true;
		
		healthBar.renderer.material.mainTexture = healthBarStates[(int)lives - 1];
		healthBar.renderer.enabled = true;
		
		GameObject particle = Instantiate(switchParticle, transform.position, Quaternion.identity) as GameObject;
		// The particle is parented to the toad so it follows it, raised 3.5 units along its own up
		// axis, and removed after 10 s.
		particle.transform.parent = toad.transform;
		particle.transform.Translate(Vector3.up*3.5f,Space.Self);
		Destroy(particle, 10f);
		
		startSwitch = Time.time;
		
		if(switchSound != null)
		{
			audio.clip = switchSound;
			audio.Play ();
		}
	}
	
	private void FinishSwitch()
	{
		// The angry material appears half a second after Switch. The check on startSwitch != 0
		// keeps this from running when no switch is pending.
		if(Time.time - startSwitch > .5f && startSwitch != 0f)
		{
			toad.renderer.material = angryMaterial;
			startSwitch = 0f;
		}
	}
}
