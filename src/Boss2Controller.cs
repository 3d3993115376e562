/*
 * Runs the second boss fight each frame: it toggles pause, drops shells at set intervals with a
 * particle warning first, and drives three timed boss attacks (a jumping big wave, a double stomp,
 * a tongue strike). Start must run first to find the player, camera and settings and to place the
 * player on the first module's path. Elapsed-time counters start only after attackAfter seconds of
 * level time. Spawned waves are held in temp and temp2, moved every frame, and destroyed when
 * their own timers run out. BossDead halts spawning and attacks, while EndGame stops Update
 * entirely.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class Boss2Controller: MonoBehaviour
{
	public List<Transform> controlsPath;
	public ObstacleClass[] obstacles;
	public ModuleClass[] modules;
	public CameraControl camera;
	public CharacterClass playerOne;
	public TextAsset test;
	public ToadScript toadBoss;
	public ModuleController moduleController;
	public GameObject lilyPad;
	public WaveAttack wave;
	public WaveAttack bigwave;
	WaveAttack temp;
	WaveAttack temp2;
	public float enemyRotation;
	public float gravity;
	float fullWave;
	
	float bigwaveTimer;
	float bigwaveAttack;
	float fullWaveTimer;
	public bool bigWaveAttack;
	float oneWave;
	float smallwaveTimer;
	float smallwaveAttack;
	float oneWaveTimer;
	public bool smallWaveAttack;
	float twoWave;
	float mediumwaveTimer;
	float mediumwaveAttack;
	float twoWaveTimer;
	public bool mediumWaveAttack;
	float theTongue;
	float tongueTimer;
	float tongueAttack;
	float theTongueTimer;
	public float camera_pos_animation_time;
	public float camera_xAdjust;
	public float camera_yAdjust;
	public float camera_zAdjust;
	public float camera_axis_animation_time;
	public float camera_xAxis_Rotation;
	public float camera_yAxis_Rotation;
	public float camera_zAxis_Rotation;
	public float camera_field_view;
	public bool speedUp;
	public bool normalSpeed;
	public bool tongue;
	bool gameOver;
	bool warning;
	bool jump;
	bool fall;
	bool land;
	bool tongued;
	bool doJump;
	Vector3 firsttarget = new Vector3(0,0,0);
	Vector3 openMouth;
	public GameObject shell;
	GameObject tempShell;
	bool isDead;
	public float attackAfter = 20.0f;
	public float shellInterval = 10.0f;
	public AudioClip bigWaveSound;
	public AudioClip smallWaveSound;
	public AudioClip tongueSound;
	public AudioClip stompOneSound;
	public AudioClip stompTwoSound;
	Settings levelSettings;
	public GameObject[] standingEnemy;
	public GameObject[] standingEnemyPoint;
	public GameObject shellParticleEffect;
	
	public Transform shellSpot1;
	public Transform shellSpot2;
	public Transform shellSpot3;
	
	float lastShellSpawn;
	public float shellParticleDelay = 0.5f;
	
	int spawnAt = -1; //-1 = dont spawn, 0 = spawn at Spot1, 1 = spawn at Spot2, 2 = spawn at Spot3
	
	/// <summary>
	/// Draws the control path in the editor so it can be seen while editing.
	/// </summary>
	void OnDrawGizmos(){
        iTween.DrawPath(controlsPath,Color.blue);
     }
	
	void Start()
	{
		playerOne = GameObject.FindObjectOfType(typeof(CharacterClass)) as CharacterClass;
		playerOne.gameObject.transform.localScale = new Vector3(1,1,1);
		playerOne.GameAsset = test;
		playerOne.LoadXML();
		playerOne.lookAheadAmount = 0.1f;
		camera = GameObject.FindObjectOfType(typeof(CameraControl)) as CameraControl;
		controlsPath = new List<Transform>();
		// getPath is called before modules is read, and the player is then placed on the first
		// node of the first module's pathList, so both must be non-empty.
		moduleController.getPath();
		modules = moduleController.modules;
		controlsPath = modules[0].pathList;
		playerOne.controlsPath = controlsPath;
		playerOne.transform.position = controlsPath[0].transform.position;
		// Physics.gravity is global, so this affects every rigidbody in the scene.
		Physics.gravity = new Vector3(0, gravity, 0);
		fullWave = 0;
		oneWave = 0;
		twoWave = 0;
		theTongue = 0;
		levelSettings = GameObject.FindObjectOfType(typeof(Settings)) as Settings;
		levelSettings.SetSoundVolume();
	}
	void Update()
	{
		// This return comes before the pause check, so once gameOver is set the pause keys do
		// nothing.
		if(gameOver || playerOne == null)
			return;
		if(Input.GetKeyDown(KeyCode.P) || Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.JoystickButton7)) 
		{		
			// With timeScale at 0, Time.deltaTime is 0 and Time.time stops, so every timer below
			// is frozen while paused.
			if(Time.timeScale == 0)
			{
				Time.timeScale = 1;
				if(GameObject.Find("PauseCamera") != null)
				{				
					GameObject.Find("PauseCamera").GetComponent<Camera>().enabled = false;
				}
				GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>().ResumeSound();
			}
			else
			{
				Time.timeScale = 0;
				if(GameObject.Find("PauseCamera") != null)
				{
					GameObject.Find("PauseCamera").GetComponent<Camera>().enabled = true;
				}
				GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>().PauseSound();
			}	
		}
		// This comes after the pause handling, so pausing still works after the boss dies.
		if(isDead)
			return;
		
		// A shell spawns in two stages. When shellInterval has passed and nothing is pending, a
		// spot 0–2 is picked (the int Range excludes 3), its effect plays, and the spot is kept in
		// spawnAt. With the defaults 10 and 0.5 and lastShellSpawn at 0, the effect shows after
		// t=10 and the shell after t=10.5.
		if(Time.time - lastShellSpawn > shellInterval && spawnAt == -1)
				{
					int randomPlace = Random.Range(0, 3);
					if(shellParticleEffect != null)
					{
						if(randomPlace == 0)
							Instantiate(shellParticleEffect, shellSpot1.position, Quaternion.identity);
						if(randomPlace == 1)
							Instantiate(shellParticleEffect, shellSpot2.position, Quaternion.identity);
						if(randomPlace == 2)
							Instantiate(shellParticleEffect, shellSpot3.position, Quaternion.identity);
						
						}
					spawnAt = randomPlace;
				}
				
				if(Time.time - lastShellSpawn > shellInterval + shellParticleDelay && spawnAt != -1)
				{
					if(spawnAt == 0)
						tempShell = Instantiate(shell, shellSpot1.position, Quaternion.identity) as GameObject;
					if(spawnAt == 1)
						tempShell = Instantiate(shell, shellSpot2.position, Quaternion.identity) as GameObject;
					if(spawnAt == 2)
						tempShell = Instantiate(shell, shellSpot3.position, Quaternion.identity) as GameObject;
						
					tempShell.rigidbody.useGravity = true;
					tempShell.GetComponent<Shells>().startingShellPosition = spawnAt;
					
					spawnAt = -1;
					// Resetting lastShellSpawn and spawnAt starts the next interval from the
					// moment the shell actually appears.
					lastShellSpawn = Time.time;
				}
		// With attackAfter at 20, no attack counter moves during the first 20 seconds.
		if(Time.timeSinceLevelLoad > attackAfter)
		{
			fullWave += Time.deltaTime;
			oneWave += Time.deltaTime;
			twoWave += Time.deltaTime;
			theTongue += Time.deltaTime;
		}
		// Either StartJump or fullWave reaching 59 runs fullWaveTimer. While it runs, twoWave and
		// theTongue are held at 0, so the stomp and tongue attacks cannot begin. At 1 s the big
		// wave is armed, and at 1.5 s the trigger resets.
		if(doJump || fullWave >= 59)
		{
			twoWave = 0;
			theTongue = 0;
			fullWaveTimer += Time.deltaTime;
		}
		
		normalSpeed = true;
		if(fullWaveTimer >= 1f)
		{
			bigWaveAttack = true;
		}
		if(fullWaveTimer >= 1.5f)
		{
			fullWaveTimer = 0;
			fullWave = 0;
			doJump = false;
		}
		if(bigWaveAttack)
		{
			bigwaveTimer += Time.deltaTime;
			// Each stage of the jump fires once, when its flag is unset, its animation is idle and
			// bigwaveTimer has passed its mark: warning at once, jump after 2 s, fall after 3 s,
			// land after 4 s.
			if(!toadBoss.IsAnimationPlaying("BF_warning") && !warning)
			{
				warning = toadBoss.Warning();
			}
			if(!toadBoss.IsAnimationPlaying("BF_Jump") && warning && !jump && bigwaveTimer > 2)
			{
				jump = toadBoss.Jump();
			}
			if(!toadBoss.IsAnimationPlaying("BF_FallLoop") && jump && !fall && bigwaveTimer > 3)
			{
				fall = toadBoss.Fall();
			}
			if(!toadBoss.IsAnimationPlaying("BF_Land") && fall && !land && bigwaveTimer > 4)
			{
				// On landing, the big wave is created, every stage flag is cleared for the next
				// jump, a shell is dropped at a random place from the prefab's shellPlaces, and
				// enemies appear only at points more than 10 units from the player.
				temp = Instantiate(bigwave) as WaveAttack;
				temp.isInitial = false;
				temp.Setup();
				land = toadBoss.Land();
				warning = false;
				jump = false;
				fall = false;
				land = false;
				twoWave = 0;
				bigWaveAttack = false;
				int chooseShellSpot = Random.Range(0, shell.GetComponent<Shells>().shellPlaces.Length);
				tempShell = Instantiate(shell, shell.GetComponent<Shells>().shellPlaces[chooseShellSpot].position, shell.transform.rotation) as GameObject;
				tempShell.rigidbody.useGravity = true;
				tempShell.GetComponent<Shells>().startingShellPosition = chooseShellSpot;
				for(int i = 0; i < standingEnemyPoint.Length; i++)
				{
					if(Vector3.Distance(this.playerOne.transform.position, standingEnemyPoint[i].transform.position) > 10)
						Instantiate(standingEnemy[Random.Range(0, standingEnemy.Length)], standingEnemyPoint[i].transform.position, Quaternion.identity);
				}
			}
		}
		else
		{
			bigwaveTimer = 0;
		}
		// Once twoWave reaches 20, the boss rotates faster and the tongue counter is held at 0.
		// After 2 more seconds the stomp is armed and both counters reset.
		if(twoWave >= 20)
		{
			mediumwaveTimer = 0;
			twoWaveTimer += Time.deltaTime;
			speedUp = true;
			normalSpeed = false;
			theTongue = 0;
		}
		else
		{
			speedUp = false;
			normalSpeed = true;
		}
		if(twoWaveTimer >= 2)
		{
			mediumWaveAttack = true;
			speedUp = false;
			normalSpeed = false;
			twoWaveTimer = 0;
			twoWave = 0;
		}
		// mediumWaveAttack is a one-frame trigger. Stomp2 is started only if it is not already
		// playing.
		if(mediumWaveAttack)
		{
			if(!toadBoss.IsAnimationPlaying("stomp2"))
			{
				toadBoss.Stomp2();
				mediumwaveTimer = 0;
			}
			mediumWaveAttack = false;
		}
		// While stomp2 plays, the first wave goes into temp after 2 s and the second into temp2
		// after 4 s. The null checks allow only one of each.
		if(toadBoss.IsAnimationPlaying("stomp2"))
		{
			mediumwaveTimer += Time.deltaTime;
			if(mediumwaveTimer > 4f && temp2 == null)
			{
				temp2 = Instantiate(wave) as WaveAttack;
				temp2.isInitial = false;
				temp2.Setup();
				mediumWaveAttack = false;
				audio.clip = stompTwoSound;
				if(!audio.isPlaying)
				{
					audio.Play();
				}
			}
			else if(mediumwaveTimer > 2f && temp == null && temp2 == null)
			{
				temp = Instantiate(wave) as WaveAttack;
				temp.isInitial = false;
				temp.Setup();	
				audio.clip = stompOneSound;
				if(!audio.isPlaying)
				{
					audio.Play();
				}
			}
		}
		else
		{
			mediumwaveTimer = 0;
		}
		// The tongue phases are tested from the highest threshold down, so one runs per frame:
		// 6.8–7 s idle, 7–8 s the mouth opens, 8–8.5 s the tongue strikes, 8.5–9.5 s it pulls
		// back, and at 9.5 s everything resets.
		if(theTongue >= 9.5f)
		{
			theTongue = 0;
			tongued = false;
			toadBoss.Idle();
		}
		else if(theTongue >= 8.5f)
		{
			
			toadBoss.tongue.transform.position = Vector3.Slerp(toadBoss.tongue.transform.position, toadBoss.originalTongue,Time.deltaTime * 8);
		}
		else if(theTongue >= 8f)
		{
			if(tongued == false)
			{
				// The player's position is captured once per strike. Its y is kept, so the tongue
				// follows the player's x and z at the height where the strike began.
				firsttarget = new Vector3(playerOne.transform.position.x, playerOne.transform.position.y, playerOne.transform.position.z);
				tongued = true;
			}
			Vector3 targetTongue = new Vector3(playerOne.transform.position.x, firsttarget.y, playerOne.transform.position.z);
			toadBoss.tongue.transform.position = Vector3.Slerp(toadBoss.tongue.transform.position, targetTongue,Time.deltaTime * 8);
			audio.clip = tongueSound;
			if(!audio.isPlaying)
			{
				audio.Play();
			}
		}
		else if(theTongue >= 7)
		{
			// openMouth is worked out from the mouth's current position each frame, so the mouth
			// keeps sliding down for the whole phase.
			openMouth = new Vector3(toadBoss.mouth.transform.position.x + 0.01f, toadBoss.mouth.transform.position.y - 0.1f, toadBoss.mouth.transform.position.z);
			toadBoss.mouth.transform.position = Vector3.Slerp(toadBoss.mouth.transform.position,openMouth,Time.deltaTime * 10);
			toadBoss.animation.Stop();
		}
		else if(theTongue >= 6.8f)
		{
			toadBoss.Idle();
		}
		// On the frame the stomp is armed, both flags are false, so neither rotation runs.
		if(speedUp)
		{
			toadBoss.SpeedRotate();
		}
		if(normalSpeed)
		{
			toadBoss.EnemyRotation();
		}
		// FullWave is tested first because a name containing FullWave also contains Wave. A big
		// wave lasts 3 s, and each small wave lasts 2 s.
		if (temp != null && temp.name.Contains("FullWave") ){
			bigwaveAttack += Time.deltaTime;
			temp.FullWave();
		} else if (temp != null && temp.name.Contains("Wave")) {
			smallwaveAttack += Time.deltaTime;
			temp.Wave();
		}
		
		if(temp2 != null)
		{
			mediumwaveAttack += Time.deltaTime;
			temp2.Wave();
		}
		if(bigwaveAttack >= 3 && temp != null && temp.name.Contains("FullWave"))
		{
			temp.Destroy();
			bigwaveAttack = 0;
		}
		else if(smallwaveAttack >= 2 && temp != null && temp.name.Contains("Wave"))
		{
			temp.Destroy();
			smallwaveAttack = 0;
		}
		if(temp2 != null && mediumwaveAttack >= 2)
		{
			temp2.Destroy();
			mediumwaveAttack = 0;
		}
		
		
	}
	/// <summary>
	/// Only the shell and attack logic stop. Pausing keeps working.
	/// </summary>
	public void BossDead()
	{
		isDead = true;
	}
	/// <summary>
	/// Switches to the post-fight camera and mutes both audio sources. gameOver then makes Update
	/// return at once.
	/// </summary>
	public void EndGame()
	{
		camera.Select("Boss2Post");
		gameOver = true;
		audio.mute = true;
		toadBoss.audio.mute = true;
	}
	/// <summary>
	/// Starts the big-wave jump straight away, without waiting for fullWave.
	/// </summary>
	public void StartJump()
	{
		doJump = true;
	}
	public void ResetTimers()
	{
	}
} 
