/*
 * Provides the shared base for path-following enemies: a subclass advances enemyPosition along
 * enemyPath, and EnemyFloorAndRotation turns that fraction into a floor point and a facing.
 * LoseHealth and GetTailWhiped apply weapon damage and a knockback force, refresh the health bar,
 * and start the death timer in delayDeath. Every audio channel gets its own AudioSource, created
 * lazily on first use. The virtual Move, Attack, SpecialAttack and OnCollisionEnter methods do
 * nothing here, so each enemy type supplies its own behaviour.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class EnemyClass : MonoBehaviour {
	
	public CharacterClass playerOne;
	
	public AnimationState runState;
	
	public enum particle {
			death,
			hardland,
			medland,
			slide,
			softland,
			jump2,
			jump1,
			run
		}
	
	public float enemySpeed;
	/// <summary>
	/// Fraction travelled along enemyPath; 0 is the start, 1 is the end, and above 1 the enemy is
	/// destroyed.
	/// </summary>
	public float enemyPosition;
	public List<Transform> enemyPath;
	protected float velocity;
	
	public RaycastHit hit;
	public Vector3 enemyfloorPosition;
	public bool dead;
	public float enemyMin;
	public float enemyMax;
	private int number_of_attacks;
	public ParticleSystem running;
	public Settings levelSettings;
	public ParticleSystem[] particles;
	public float atkVal;
	/// <summary>
	/// Path fraction added to enemyPosition to find the point the enemy faces.
	/// </summary>
	public float lookAheadAmount = 0.01f;
	public float rayLength = 5.0f;
	
	public AudioClip enemyDeathSound;
	public float idleSoundFrequency = 5; // in seconds
	public float idleSoundIntervalVariation = 5; // in seconds
	public AudioClip[] enemyIdleSounds;
	public AudioClip enemyMovementSound;
	public AudioClip jumpSound;
	public AudioClip[] attackSounds;
	public float maxSoundDistance = 20;
	public AudioClip isHit;
	public AudioClip isTailWhiped;
	private AudioSource idleSoundPlayer;
	private AudioSource movementSoundPlayer;
	private AudioSource jumpSoundPlayer;
	private AudioSource attackSoundPlayer;
	private AudioSource hitSoundPlayer;
	/// <summary>
	/// May hold a time in the future, which delays the first idle sound.
	/// </summary>
	private float lastIdleSoundAt;
	public bool isPaused;
	/// <summary>
	/// Holds zero until health runs out, then the time of the fatal hit; a subclass compares it
	/// with Time.time to decide when to die.
	/// </summary>
	public float delayDeath;
	public GameObject healthObject;
	protected GameObject[] myHealthObjects;
	public int health = 1;  // Upper limit is 4 max.
	protected bool jumpingAttack;
	public GameObject throwBackParticle;
	private float lastThrowTime;
	protected bool addedToKillList;
	protected float deathHeight = 5.0f;
	protected bool wasHit;
	/// <summary>
	/// Set from the inspector health before any damage is taken, so a health of 3 gives level 2.
	/// </summary>
	protected int enemyLevel;
	
	
	
	
	void Awake () {
		// Runs before any Start, so every enemy that is spawned is counted, including ones
		// destroyed before their first frame.
		GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().enemyCount++;
		enemyLevel = health-1;
	}
	
	
	
	
	
	
	
	public virtual void OnCollisionEnter(Collision collision){
		
	}
	
	
	public virtual void Move(){
		
	}
	
	
	public virtual void Attack(){
		
	}
	
	public virtual void SpecialAttack(){
		
	}
	
	public void EnemyFloorAndRotation(){
		// Example: enemyPosition 0.5 with lookAheadAmount 0.01 gives 0.5 and 0.51; from 0.9 onward
		// the enemy faces the path end at 1 instead.
		float currentPosition = enemyPosition % 1;
		float lookAtPosition = (enemyPosition + lookAheadAmount) % 1;
		if (currentPosition < 0.9)
		{
			lookAtPosition = (enemyPosition + lookAheadAmount) % 1;
		}
		else
		{
			lookAtPosition = 1;
		}
		
		Vector3 currentPoint = iTween.PointOnPath(enemyPath,currentPosition);
		Vector3 lookAtPoint = iTween.PointOnPath(enemyPath, lookAtPosition);
		
		transform.LookAt(lookAtPoint);
		float tempAngle = transform.eulerAngles.y;
		// Keeps only the yaw so the enemy stays upright when the look-at point is higher or lower.
		transform.eulerAngles = new Vector3(0.0f,tempAngle,0.0f);

		// The floor point is only updated when the downward ray hits within rayLength; otherwise
		// the previous value is kept.
		if(Physics.Raycast(currentPoint, -Vector3.up, out hit,rayLength)){
			Debug.DrawRay(currentPoint, -Vector3.up * hit.distance);
			enemyfloorPosition = hit.point;
		}
		
		if(enemyPosition > 1.0f){
			Destroy(gameObject);	
		}
	}
	
	protected void LoseHealth(Vector3 collisionPoint){
		if(transform.tag == "EnemyMove"){
			transform.tag = "EnemyStand";
		}
		// With health 2 and weapon damage 1, health becomes 1 and the bar shows two pips.
		health = health - levelSettings.GetWeaponDamage();
		// Throw them off
		Vector3 throwAt = Vector3.Normalize(transform.position - collisionPoint);
		// The push points away from the contact point, plus a fixed upward part.
		Vector3 throwWith = throwAt * 1500 + Vector3.up * 850;
		CharacterClass player = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>();
		
		// Throw em harder
		if(player.diving){
			throwWith = new Vector3(Random.value,0,Random.value) * 2000 + Vector3.up * 750;
		}	
		transform.rigidbody.AddForce(throwWith);
		if(health <= 0){
			delayDeath = Time.time;
			if(player.diving){
				// Moving the timestamp 10 s into the past lets a delay check such as PigEnemy's
				// 0.45 s pass at once, so a diving hit kills without the usual pause.
				delayDeath -= 10;
			}
		}
		else
		{
			UpdateHealthBar();
		}
		
		GameObject particle = Instantiate(throwBackParticle, collisionPoint, Quaternion.identity) as GameObject;
		Destroy(particle, 5.0f);
		// GetTailWhiped reads this time, so a tail whip within 0.7 s of any hit does nothing.
		lastThrowTime = Time.time;

		wasHit = true;
		//hit sound
		if (isHit != null && GameObject.Find("Settings").GetComponent<Settings>().soundsPlay) {
			if (hitSoundPlayer == null) {
				hitSoundPlayer = gameObject.AddComponent<AudioSource>();
			}
			hitSoundPlayer.clip = isHit;
			// A sound that is already playing is not restarted, although its clip has already been
			// replaced.
			if (!hitSoundPlayer.isPlaying) {
				hitSoundPlayer.Play();	
			}
		}
	}
	
	protected void GetTailWhiped(Vector3 collisionPoint){
		if(Time.time - lastThrowTime > 0.7f){
			if(transform.tag == "EnemyMove"){
				transform.tag = "EnemyStand";
			}
			health = health - levelSettings.GetWeaponDamage();
			// Throw them away another way	
			transform.rigidbody.AddForce((Vector3.Normalize(transform.position - collisionPoint) * 2500) + Vector3.up * 1250);
			if(health <= 0){
				delayDeath = Time.time;
			}
			else
			{
				UpdateHealthBar();
			}
			
			GameObject particle = Instantiate(throwBackParticle, collisionPoint, Quaternion.identity) as GameObject;
			Destroy(particle, 5.0f);
			lastThrowTime = Time.time;
			wasHit = true;
			//tail whip sound
			if (isTailWhiped != null && GameObject.Find("Settings").GetComponent<Settings>().soundsPlay) {
				if (hitSoundPlayer == null) {
					hitSoundPlayer = gameObject.AddComponent<AudioSource>();
				}
				hitSoundPlayer.clip = isTailWhiped;
				if (!hitSoundPlayer.isPlaying) {
					hitSoundPlayer.Play();	
				}
			}
		}
	}
	
	public void PlayIdleSounds() {
		if (enemyIdleSounds.Length == 0) {
			return;
		}
		
		if (idleSoundPlayer == null) {
			idleSoundPlayer = gameObject.AddComponent<AudioSource>();
			// The first idle sound is therefore delayed by a random extra 0 to 10 s.
			lastIdleSoundAt = Time.time + Random.value * 10;
			// Applied once per enemy: a frequency of 5 with a variation of 5 becomes a fixed value
			// between 5 and 10 s.
			idleSoundFrequency = idleSoundFrequency + Random.Range(0, idleSoundIntervalVariation);
			idleSoundPlayer.maxDistance = maxSoundDistance;
			// Mute is decided only when the player is created, so later changes to soundsPlay do
			// not reach it.
			if (!levelSettings.soundsPlay) {
				idleSoundPlayer.mute = true;
			}
		}
		
		if (Time.time - lastIdleSoundAt > idleSoundFrequency) {
			lastIdleSoundAt = Time.time;
			// The int range excludes its upper end, so the index stays below Length.
			idleSoundPlayer.clip = enemyIdleSounds[Random.Range(0, enemyIdleSounds.Length)];
			idleSoundPlayer.Play();
		}
	}
	
	public void PlayMovementSound() {
		
		if (enemyMovementSound == null) {
			return;
		}
		
		if (levelSettings == null) {
			return; 
		}
		
		if (movementSoundPlayer == null) {
			movementSoundPlayer = gameObject.AddComponent<AudioSource>();
			movementSoundPlayer.clip = enemyMovementSound;
			movementSoundPlayer.maxDistance = maxSoundDistance;
			if (!levelSettings.soundsPlay) {
				movementSoundPlayer.mute = true;
			}
		}
		
		if (!movementSoundPlayer.isPlaying) {
			movementSoundPlayer.Play();
			movementSoundPlayer.loop = true;
		}
	}
	
	public void StopMovementSound() {
		
		if (enemyMovementSound == null) {
			return;
		}
		
		if (movementSoundPlayer == null) {
			movementSoundPlayer = gameObject.AddComponent<AudioSource>();
			movementSoundPlayer.clip = enemyMovementSound;
		}
		
		if (movementSoundPlayer.isPlaying) {
			movementSoundPlayer.Pause();
		}
	}
	
	public void PlayJumpSound() {
		if (jumpSound == null) {
			return;
		}

		if (jumpSoundPlayer == null) {
			jumpSoundPlayer = gameObject.AddComponent<AudioSource>();
			jumpSoundPlayer.clip = jumpSound;
			if (!levelSettings.soundsPlay) {
				jumpSoundPlayer.mute = true;
			}
		}

		if (!jumpSoundPlayer.isPlaying) {
			jumpSoundPlayer.Play();
		}
	}
	
	/// <summary>
	/// This private flag is only ever set to true, so an enemy plays at most one attack sound.
	/// </summary>
	private bool playedAttack;
	protected void PlayAttackSounds() {
		if (attackSounds.Length == 0) {
			return;
		}
		
		if (playedAttack) {
			return;
		}
		
		if (attackSoundPlayer == null) {
			attackSoundPlayer = gameObject.AddComponent<AudioSource>();
			if (!levelSettings.soundsPlay) {
				attackSoundPlayer.mute = true;
			}
			attackSoundPlayer.loop = false;
		}
			
		if (!attackSoundPlayer.isPlaying) {
			attackSoundPlayer.clip = attackSounds[Random.Range(0, attackSounds.Length)];
			attackSoundPlayer.Play();
			playedAttack = true;
		}
	}
	
	public void PauseSound() {
		if (idleSoundPlayer != null) {
			idleSoundPlayer.Pause();
		}
		
		if (movementSoundPlayer != null) {
			movementSoundPlayer.Pause();
		}
		
		if (jumpSoundPlayer != null) {
			jumpSoundPlayer.Pause();
		}
		
		isPaused = true;
		
	}
	
	public void ResumeSound() {
		if (idleSoundPlayer != null) {
			// Play is called on every existing player, whether or not it was playing before the
			// pause.
			idleSoundPlayer.Play();
		}
		
		if (movementSoundPlayer != null) {
			movementSoundPlayer.Play();
		}
		
		if (jumpSoundPlayer != null) {
			jumpSoundPlayer.Play();
		}
		
		isPaused = false;
	}
	
	protected void UpdateHealthBar(){
		// Turns all pips on first, then hides those at or above the current health; for example,
		// health 2 leaves indices 0 and 1 visible. Indices up to 3 are read directly, so
		// myHealthObjects needs four entries.
		for(int i = 0; i < myHealthObjects.Length; i++){
			myHealthObjects[i].renderer.enabled = true;
		}
		
		if(health < 4){
			myHealthObjects[3].renderer.enabled = false;
		}
		
		if(health < 3){
			myHealthObjects[2].renderer.enabled = false;
		}
		
		if(health < 2){
			myHealthObjects[1].renderer.enabled = false;
		}
		
		if(health < 1){
			myHealthObjects[0].renderer.enabled = false;
		}
	}
}
