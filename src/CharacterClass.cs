/*
 * Moves a runner-style character along a looping path of Transforms and runs its jump, slide,
 * dive, tail-spin and three-hit weapon combo, along with sounds, particles and lives. Start calls
 * LoadXML first, so the tuning fields are filled before the animation states are set up from them.
 * Each gameplay frame, Update runs characterAttack, then the per-state animation and sound logic,
 * then DetectKeys, then MoveCharacter. The flags read here (grounded, jumping, doubleJumping,
 * falling, sliding, diving, attacking, isAttacking, isDefending) are set by input handlers, by
 * timed coroutines and by OnCollisionEnter. OnCollisionEnter also takes lives, which can trigger a
 * short respawn pause or the end-game camera. SaveXML writes the same fields back under the same
 * tag names that LoadXML reads.
 */
using UnityEngine;
using System.Collections;

using System.Collections.Generic;
using System.IO;//for file read and write

using System.Xml;
using System.Xml.Serialization;

[System.Serializable]
public class CharacterClass : MonoBehaviour
{
	//reference objects here for easier access, prevent the need to call GameObject.Find
	//basically anything that was put in GameObject.Find(""); should be here
	public GameObject[] clawWeapons;
	public GameObject[] swordWeapons;
	public GameObject[] staffWeapons;
	public GameObject[] twinWeapons;
	public GameObject[] armPieces;

	public TextAsset GameAsset;//this is the asset I will load and save with for attributes
	
	public List<Transform> controlsPath;//assign this via the inspector

	/// <summary>
	/// Each value is an index into the particles array, so that array must hold at least nine
	/// prefabs in this order: death 0, hardland 1, medland 2, slide 3, softland 4, jump2 5, jump1
	/// 6, run 7, armordeath 8.
	/// </summary>
	enum particle{death,hardland,medland,slide,softland,jump2,jump1,run,armordeath}
	enum weapon{sword,spear,sai,claws}

	private string PLAYER_CONTROLS;

	/// <summary>
	/// Path fraction covered per second: MoveCharacter adds Time.deltaTime * speed to pathPosition.
	/// LoadXML sets it, but Start then replaces it with the Settings value in every scene except
	/// the two boss scenes.
	/// </summary>
	public float speed;//walking speed
	/// <summary>
	/// Update copies this back into speed every frame once a death pause is over. For that reason
	/// IncreaseSpeed raises both fields, or the restore would undo the increase.
	/// </summary>
	private float tempspeed;//what this is used for is to resume walking after a fall, unless we want to load the level even further before that trigger
	public float hangForce;
	public float hangTime;
	public float slideTime;	
	public float tailTime;	
	public float jumpForce;
	public float doubleJumpForce;
	public float diveSpeed;
	public float gravity;
	public float runAnimation_speed;
	public float runAnimation_time;
	public float jumpAnimation_speed;
	public float jumpAnimation_time;
	public float landAnimation_speed;
	public float landAnimation_time;
	public float land2Animation_speed;
	public float land2Animation_time;
	public float land3Animation_speed;
	public float land3Animation_time;
	public float diveAnimation_speed;
	public float diveAnimation_time;
	public float slideAnimation_speed;
	public float slideAnimation_time;
	public float fallAnimation_speed;
	public float fallAnimation_time;
	public float doubleAnimation_speed;
	public float doubleAnimation_time;
	public float swordAnimation_speed;
	public float swordAnimation_time;
	public float swordAnimation2_speed;
	public float swordAnimation2_time;
	public float swordAnimation3_speed;
	public float swordAnimation3_time;
	public float clawAnimation_speed;
	public float clawAnimation_time;
	public float clawAnimation2_speed;
	public float clawAnimation2_time;
	public float clawAnimation3_speed;
	public float clawAnimation3_time;
	public float staffAnimation_speed;
	public float staffAnimation_time;
	public float staffAnimation2_speed;
	public float staffAnimation2_time;
	public float staffAnimation3_speed;
	public float staffAnimation3_time;
	public float twinAnimation_speed;
	public float twinAnimation_time;
	public float twinAnimation2_speed;
	public float twinAnimation2_time;
	public float twinAnimation3_speed;
	public float twinAnimation3_time;
	public float attackAnimation_speed;
	public float attackAnimation_time;
	public float tailAnimation_speed;
	public float tailAnimation_time;
	public float sheathAnimation_speed;
	public float sheathAnimation_time;
	public float sheath2Animation_speed;
	public float sheath2Animation_time;
	public float sheath3Animation_speed;
	public float sheath3Animation_time;
	public float sheath4Animation_speed;
	public float sheath4Animation_time;

	//if user wants to change character attributes during editing, check this..
	public bool SAVE_CHANGES;//if true, pressing this button will save to the xml file (only works in editor)
	
	/// <summary>
	/// Maximum distance of the downward ray cast from the path point. The path must therefore sit
	/// no more than this far above the floor, or floorPosition stops updating.
	/// </summary>
	private float rayLength = 10.0f;
	private string COMBO_CONTROLS;
	
	public float lastSwing;//the delay for hanging in the air while attacking
	public float nextSwing;//the start delay for the hang timer
	
	/// <summary>
	/// Gameplay clock that only advances in Update's main gameplay branch. The combo windows
	/// (firstone, secondone) and the death pause (pause) are deadlines measured on it.
	/// </summary>
	private float sceneTimer = 0.0f;//character is ready a moment after the next scene shows up
	
	private bool swing = false;//if the character is going to swing their weapon
	/// <summary>
	/// Combo deadlines on sceneTimer: firstone is set 0.7 s after the first swing, and secondone
	/// 0.7 s after the second.
	/// </summary>
	private float firstone;
	private float secondone;
	
	/// <summary>
	/// Grows without bound. Only its fractional part is used as the position on the path, so the
	/// path loops; the death and fall-off handlers set it back to 0 to restart from the path's
	/// start.
	/// </summary>
	public float pathPosition = 0.0f;
	public float lookAheadAmount = 0.1f;
	RaycastHit hit = new RaycastHit();
	/// <summary>
	/// Keeps the last ray hit. When the ray misses, the character keeps heading for the previous
	/// point, or for the world origin if no hit has happened yet.
	/// </summary>
	private Vector3 floorPosition;
	float velocity;
	private float distToGround;
	private bool grounded = true;
	private bool attacking = false;//if the character is currently attacking
	private bool doubleJumping = false;//toggles double jump capability
	private bool jumping = false;
	private bool falling = false;
	private bool sliding = false;
	public bool diving = false;
	private bool tailspin = false;
	public bool unarmed = false;
	
	private AnimationState runState;
	private AnimationState jumpState;
	private AnimationState slideState;
	private AnimationState doubleState;
	private AnimationState fallingState;
	private AnimationState landrollState;
	private AnimationState diveState;
	private AnimationState landsoftState;
	private AnimationState landmedState;
	private AnimationState swordState;
	private AnimationState swordState2;
	private AnimationState swordState3;
	private AnimationState clawState;
	private AnimationState clawState2;
	private AnimationState clawState3;
	private AnimationState staffState;
	private AnimationState staffState2;
	private AnimationState staffState3;
	private AnimationState twinState;
	private AnimationState twinState2;
	private AnimationState twinState3;
	private AnimationState tailState;
	private AnimationState sheathState;
	private AnimationState sheathState2;
	private AnimationState sheathState3;
	private AnimationState sheathState4;
	//this is for the "combo system"
	public string attack1 = string.Empty;
	public string attack2 = string.Empty;
	public string attack3 = string.Empty;
	public string sheath1 = string.Empty;
	/// <summary>
	/// True whenever no attack animation is playing. characterAttack uses it with weapons.enabled
	/// to put the weapon away exactly once after a combo ends.
	/// </summary>
	private bool sheathing = true;
	

	public int Score;
	public int Health;
	public int Stamina;
	/// <summary>
	/// Starts as MaxLives + Armor (see UpdateLives). A value of 5 or more counts as still armored
	/// for the death clip and particle. At 5 or below, Update hides the arm pieces.
	/// </summary>
	public int Lives;
	public int MaxLives;
	public int Armor;
	
	public bool death = false;
	
	/// <summary>
	/// Fractional part of pathPosition, in the 0..1 range that iTween.PointOnPath expects.
	/// </summary>
	public float pathPercent;//The percent of completion...adjust the player position with this rather than just time
	
	public bool cameraPause = false;
	/// <summary>
	/// sceneTimer value at which the post-death freeze ends and speed is restored.
	/// </summary>
	private float pause = 0;
	
	private bool swypeControl = true;

	ParticleSystem running;
	ParticleSystem slider;
	/// <summary>
	/// Set by Jump and consumed by the next gameplay Update, which spawns the take-off particles
	/// and plays J_Jump1 one time.
	/// </summary>
	bool liftoff;

	public ParticleSystem[] particles;//index 0 to 2 death 1, land hard

	/// <summary>
	/// Weapon hit collider. characterAttack enables it only while an attack animation plays, and
	/// OnCollisionEnter ignores Death-tag contacts that land on it.
	/// </summary>
	public Collider weapons;
	
	//this is the weapon the character will hold, each model will need a weapon child object in its hierarchy
	public GameObject currentWeapon;
	public GameObject currentWeapon2;
	
	public AudioSource characterSounds;
	public AudioClip run;
	public AudioClip jump;
	public AudioClip jump2;
	public AudioClip land;
	public AudioClip landSoftClip;
	public AudioClip landMediumClip;
	public AudioClip rollClip;
	public AudioClip attack;
	public AudioClip slideClip;
	public AudioClip diveClip;
	public AudioClip dieClip;
	public AudioClip armorDieClip;
	public AudioClip tailWhipClip;
	public AudioClip claw1Clip;
	public AudioClip staff1Clip;
	public AudioClip sword1Clip;
	public AudioClip twin1Clip;
	public AudioClip claw2Clip;
	public AudioClip staff2Clip;
	public AudioClip sword2Clip;
	public AudioClip twin2Clip;
	public AudioClip claw3Clip;
	public AudioClip staff3Clip;
	public AudioClip sword3Clip;
	public AudioClip twin3Clip;
	public AudioClip[] woodenSwordClip;
	public AudioClip[] twinClubsClip;
	public AudioClip[] moonScytheClip;
	public AudioClip[] darkKatanaClip;
	public AudioClip[] clawsOfTheBeast;
	public AudioClip[] randomSounds;
	public AudioSource randomSoundPlayer;//used to play the randomSound, since it's supposed to have variable position and pitch
	
	public bool placed = false;//check if the character model is placed or not'
	
	private Settings gameSettings;
	public GameObject spotlight;
	public GameObject kittyMesh;

	/// <summary>
	/// Set by PauseSound and cleared by ResumeSound. While it is set, Update skips all gameplay.
	/// </summary>
	private bool pauseCalled = false;
	
	public TrailRenderer[] trails;
	
	public Component[] weaponParticles;
	public Component[] weaponParticles2;

	/// <summary>
	/// Timestamp shared by the Tounge and Wave triggers, so either one starts a 1 s cooldown for
	/// both.
	/// </summary>
	private float lastTongueHit;
	private bool endGameCalled = false;
	/// <summary>
	/// Time of the last life loss. Death collisions are ignored for 0.3 s after it, and enemy and
	/// enemy-obstacle hits for 2 s.
	/// </summary>
	private float invincibleStart = 0;

	/// <summary>
	/// Read by collision and trigger handlers: while either flag is true, enemies and enemy
	/// obstacles do no harm and a tongue hit is turned back on the boss.
	/// </summary>
	public bool isAttacking = false;
	public bool isDefending = false;

	public GameObject deathParticle;
	public GameObject doubleJumpParticle;

	private Vector2 touchStartPos;
	private bool touching = false;

	public GameObject mesh;
	/// <summary>
	/// Makes the arm-piece hiding in Update run one time. Nothing in this class shows the pieces
	/// again.
	/// </summary>
	private bool armorIsHidden = false;

	public GameObject leftEye;
	public GameObject rightEye;

	/// <summary>
	/// Time and position after the previous MoveCharacter call, used as the start point of the next
	/// horizontal blend.
	/// </summary>
	private float lastTime = 0;
	private Vector3 lastPos;

	private CameraControl cameraControlls;

	public GameObject spawnParticle;
	private int count = 0;

	/// <summary>
	/// Latches after a swipe has fired an action, so one touch gives at most one action until every
	/// finger is lifted.
	/// </summary>
	private bool hasCommitedTouch = false;

	/// <summary>
	/// Lets the spawn particle at the path start appear only once.
	/// </summary>
	private bool showSpawnParticle = true;

	/// <summary>
	/// Unity start-up hook that loads the tuning values, configures every animation state, silences
	/// child particles and caches scene lookups.
	/// </summary>
	void Start ()
	{
		// Keeps the weapon collider from hitting anything until an attack animation turns it on.
		weapons.enabled = false;
		// Must run before the state setup below, because every speed and time assigned there comes
		// from fields that LoadXML fills.
		LoadXML();
		//Animation object and AnimationState object are NOT the same, so we must do this
		runState = animation["J_Run1"];						/*setting attributes*/
		// Layers set priority in the legacy Animation system. Run and slide are on 0, fall and
		// dive on 1, jump, double jump and landings on 2, and attacks, tail whip and sheaths on 3,
		// so a higher action plays over a lower one.
		runState.layer = 0;
		runState.speed = runAnimation_speed;				/*setting attributes*/
		runState.time = runAnimation_time;					/*setting attributes*/
		runState.wrapMode			= WrapMode.Loop;
		runState.blendMode			= AnimationBlendMode.Blend ;

		jumpState = animation["J_Jump1"];						
		jumpState.layer = 2;
		jumpState.speed = jumpAnimation_speed;					/*setting attributes*/
		jumpState.time = jumpAnimation_time;					/*setting attributes*/
		jumpState.wrapMode			= WrapMode.Once;
		jumpState.blendMode			= AnimationBlendMode.Blend ;

		slideState = animation["J_Slide1"];						
		slideState.layer = 0;
		slideState.time = slideAnimation_time;					/*setting attributes*/
		slideState.speed = slideAnimation_speed;					/*setting attributes*/
		slideState.wrapMode			= WrapMode.Once;
		slideState.blendMode			= AnimationBlendMode.Blend ;

		doubleState = animation["J_DoubleJump1"];						
		doubleState.layer = 2;
		doubleState.speed = doubleAnimation_speed;				/*setting attributes*/
		doubleState.time = doubleAnimation_time;				/*setting attributes*/
		doubleState.wrapMode			= WrapMode.Once;
		doubleState.blendMode			= AnimationBlendMode.Blend ;

		fallingState = animation["J_FallLoop"];
		fallingState.layer = 1;
		fallingState.speed = fallAnimation_speed;				/*setting attributes*/
		fallingState.time = fallAnimation_time;					/*setting attributes*/
		fallingState.wrapMode			= WrapMode.Once;
		fallingState.blendMode			= AnimationBlendMode.Blend ;

		landrollState = animation["J_LandRoll1"];
		landrollState.layer = 2;
		landrollState.speed = landAnimation_speed;				/*setting attributes*/
		landrollState.time = landAnimation_time;				/*setting attributes*/
		landrollState.wrapMode			= WrapMode.Once;
		landrollState.blendMode			= AnimationBlendMode.Blend ;

		landmedState = animation["J_LandMed1"];
		landmedState.layer = 2;
		landmedState.speed = land2Animation_speed;				/*setting attributes*/
		landmedState.time = land2Animation_time;				/*setting attributes*/
		landmedState.wrapMode			= WrapMode.Once;
		landmedState.blendMode			= AnimationBlendMode.Blend ;

		landsoftState = animation["J_LandSoft1"];
		landsoftState.layer = 2;
		landsoftState.speed = land3Animation_speed;				/*setting attributes*/
		landsoftState.time = land3Animation_time;				/*setting attributes*/
		landsoftState.wrapMode			= WrapMode.Once;
		landsoftState.blendMode			= AnimationBlendMode.Blend ;
	
		diveState = animation["J_Dive1"];
		diveState.layer = 1;
		diveState.speed = diveAnimation_speed;					/*setting attributes*/
		diveState.time = diveAnimation_time;					/*setting attributes*/
		diveState.wrapMode			= WrapMode.Once;
		diveState.blendMode			= AnimationBlendMode.Blend ;

		//sword animations
		swordState = animation["J_AttackSwordC1"];
		swordState.layer = 3;
		swordState.speed = swordAnimation_speed;					/*setting attributes*/
		swordState.time = swordAnimation_time;					/*setting attributes*/
		swordState.wrapMode			= WrapMode.Once;
		swordState.blendMode			= AnimationBlendMode.Blend ;
		
		swordState2 = animation["J_AttackSwordC2"];
		swordState2.layer = 3;
		swordState2.speed = swordAnimation2_speed;					/*setting attributes*/
		swordState2.time = swordAnimation2_time;					/*setting attributes*/
		swordState2.wrapMode			= WrapMode.Once;
		swordState2.blendMode			= AnimationBlendMode.Blend ;

		swordState3 = animation["J_AttackSwordC3"];
		swordState3.layer = 3;
		swordState3.speed = swordAnimation3_speed;					/*setting attributes*/
		swordState3.time = swordAnimation3_time;					/*setting attributes*/
		swordState3.wrapMode			= WrapMode.Once;
		swordState3.blendMode			= AnimationBlendMode.Blend ;
		
		//staff animations
		staffState = animation["J_AttackStaffC1"];
		staffState.layer = 3;
		staffState.speed = staffAnimation_speed;					/*setting attributes*/
		staffState.time = staffAnimation_time;					/*setting attributes*/
		staffState.wrapMode			= WrapMode.Once;
		staffState.blendMode			= AnimationBlendMode.Blend ;
		
		staffState2 = animation["J_AttackStaffC2"];
		staffState2.layer = 3;
		staffState2.speed = staffAnimation2_speed;					/*setting attributes*/
		staffState2.time = staffAnimation2_time;					/*setting attributes*/
		staffState2.wrapMode			= WrapMode.Once;
		staffState2.blendMode			= AnimationBlendMode.Blend ;

		staffState3 = animation["J_AttackStaffC3"];
		staffState3.layer = 3;
		staffState3.speed = staffAnimation3_speed;					/*setting attributes*/
		staffState3.time = staffAnimation3_time;					/*setting attributes*/
		staffState3.wrapMode			= WrapMode.Once;
		staffState3.blendMode			= AnimationBlendMode.Blend ;
		
		//claw animations
		clawState = animation["J_AttackUnarmedC1"];
		clawState.layer = 3;
		clawState.speed = clawAnimation_speed;					/*setting attributes*/
		clawState.time = clawAnimation_time;					/*setting attributes*/
		clawState.wrapMode			= WrapMode.Once;
		clawState.blendMode			= AnimationBlendMode.Blend ;
		
		clawState2 = animation["J_AttackUnarmedC2"];
		clawState2.layer = 3;
		clawState2.speed = clawAnimation2_speed;					/*setting attributes*/
		clawState2.time = clawAnimation2_time;					/*setting attributes*/
		clawState2.wrapMode			= WrapMode.Once;
		clawState2.blendMode			= AnimationBlendMode.Blend ;

		clawState3 = animation["J_AttackUnarmedC3"];
		clawState3.layer = 3;
		clawState3.speed = clawAnimation3_speed;					/*setting attributes*/
		clawState3.time = clawAnimation3_time;					/*setting attributes*/
		clawState3.wrapMode			= WrapMode.Once;
		clawState3.blendMode			= AnimationBlendMode.Blend ;
		
		//twin animations
		twinState = animation["J_AttackSaiC1"];
		twinState.layer = 3;
		twinState.speed = twinAnimation_speed;					/*setting attributes*/
		twinState.time = twinAnimation_time;					/*setting attributes*/
		twinState.wrapMode			= WrapMode.Once;
		twinState.blendMode			= AnimationBlendMode.Blend ;
		
		twinState2 = animation["J_AttackSaiC2"];
		twinState2.layer = 3;
		twinState2.speed = twinAnimation2_speed;					/*setting attributes*/
		twinState2.time = twinAnimation2_time;					/*setting attributes*/
		twinState2.wrapMode			= WrapMode.Once;
		twinState2.blendMode			= AnimationBlendMode.Blend ;

		twinState3 = animation["J_AttackSaiC3"];
		twinState3.layer = 3;
		twinState3.speed = twinAnimation3_speed;					/*setting attributes*/
		twinState3.time = twinAnimation3_time;					/*setting attributes*/
		twinState3.wrapMode			= WrapMode.Once;
		twinState3.blendMode			= AnimationBlendMode.Blend ;

		tailState = animation["J_TailWhip1"];
		tailState.layer = 3;
		tailState.speed = tailAnimation_speed;					/*setting attributes*/
		tailState.time = tailAnimation_time;					/*setting attributes*/
		tailState.wrapMode			= WrapMode.Once;
		tailState.blendMode			= AnimationBlendMode.Blend ;

		sheathState = animation["J_SheathSword"];
		sheathState.layer = 3;
		sheathState.speed = sheathAnimation_speed;					/*setting attributes*/
		sheathState.time = sheathAnimation_time;					/*setting attributes*/
		sheathState.wrapMode			= WrapMode.Once;
		sheathState.blendMode			= AnimationBlendMode.Blend ;

		sheathState2 = animation["J_SheathStaff"];
		sheathState2.layer = 3;
		sheathState2.speed = sheath2Animation_speed;					/*setting attributes*/
		sheathState2.time = sheath2Animation_time;					/*setting attributes*/
		sheathState2.wrapMode			= WrapMode.Once;
		sheathState2.blendMode			= AnimationBlendMode.Blend ;

		sheathState3 = animation["J_SheathUnarmed"];
		sheathState3.layer = 3;
		sheathState3.speed = sheath3Animation_speed;					/*setting attributes*/
		sheathState3.time = sheath3Animation_time;					/*setting attributes*/
		sheathState3.wrapMode			= WrapMode.Once;
		sheathState3.blendMode			= AnimationBlendMode.Blend ;

		sheathState4 = animation["J_SheathSai"];
		sheathState4.layer = 3;
		sheathState4.speed = sheath4Animation_speed;					/*setting attributes*/
		sheathState4.time = sheath4Animation_time;					/*setting attributes*/
		sheathState4.wrapMode			= WrapMode.Once;
		sheathState4.blendMode			= AnimationBlendMode.Blend ;


		// Stops anything that auto-played, so nothing runs until Update starts crossfading.
		animation.Stop();

		// Turns off emission on every child particle system whose name lacks "character". Weapon
		// effects stay dark until characterAttack enables them during a swing.
		Component[] pS = GetComponentsInChildren(typeof(ParticleSystem));
		for(int i = 0; i < pS.Length; i++){
			if(!pS[i].name.Contains("character")){
				pS[i].particleSystem.enableEmission = false;
			}
		}
		gameSettings = FindObjectOfType(typeof(Settings)) as Settings;
		lastPos = transform.position;

		// Needs a scene object named DatabaseAccess with a DatabaseUsage component; its answer
		// decides whether DetectKeys reads swipes.
		swypeControl = GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().GetSwypeControl();
	
		// A new AudioSource is added at run time and stored here, replacing whatever the inspector
		// held.
		randomSoundPlayer = gameObject.AddComponent<AudioSource>();

		// In normal levels the run speed comes from Settings, overriding the XML value; boss
		// scenes keep the XML speed.
		if(Application.loadedLevelName != "Boss1Scene" && Application.loadedLevelName != "Boss2Scene")
			speed = gameSettings.GetSpeed();
		
		// Captured after the override, so respawn pauses restore the speed actually in use.
		tempspeed = speed;
	}
	
	/// <summary>
	/// Places the character on the path: turns it toward a point slightly ahead, finds the floor
	/// under the current path point and blends its horizontal position there, then advances
	/// pathPosition. Vertical motion is left to the rigidbody.
	/// </summary>
	public void MoveCharacter()
	{
		//course set
		/*********************************************************************************************/
		pathPercent = pathPosition%1f;
		// The look-ahead point is lookAheadAmount further along. Example: at 0.50 with 0.1 it
		// targets 0.60. From 90 % on it is pinned to the path end, so that the modulo cannot wrap
		// it to the start (0.95 + 0.1 would give 0.05) and swing the facing around.
		float lookAheadPercent;
		if(pathPercent < .90f)
			lookAheadPercent = (pathPosition + lookAheadAmount ) % 1;
		else
			lookAheadPercent = 1f;
		
		// Returns before any sampling when no path is assigned; pathPercent has already been
		// updated, but pathPosition does not advance.
		if( controlsPath.Count == 0 )
			return;
		
		if (controlsPath[0] == null)
			return;
		

		// helper is the ground-truth point for this frame and target only drives the facing.
		Vector3 helper = iTween.PointOnPath(controlsPath,pathPercent);
		Vector3 target = iTween.PointOnPath(controlsPath, lookAheadPercent);
		transform.LookAt(target);
		// Keeps only the yaw from LookAt, so slopes in the path never tilt the character.
		transform.eulerAngles = new Vector3(0, transform.eulerAngles.y ,0);

		// Casts down from the path point; a hit becomes the floor point the character moves
		// toward.
		if(Physics.Raycast(helper, -Vector3.up, out hit, rayLength))
		{
			floorPosition = hit.point;
		}
		/**************************************************************************************************/
		if(Application.loadedLevelName == "Boss1Scene" || Application.loadedLevelName == "Boss2Scene"){
			// Blend factor is the time since the last call times 5. Example: a 0.02 s frame gives
			// 0.1, moving 10 % of the way from lastPos to the floor point. Y is kept as is.
			Vector3 mergedPos = Vector3.Lerp(new Vector3(lastPos.x, transform.position.y, lastPos.z), new Vector3(floorPosition.x, transform.position.y, floorPosition.z), (Time.time - lastTime) * 5.0f);
			transform.position = mergedPos;
		}

		else if(transform.position.x - floorPosition.x > 3){
			// When the character is more than 3 units past the floor point on x, it jumps straight
			// to that point instead of blending. Only this positive x direction is checked.
			transform.position = new Vector3(floorPosition.x, transform.position.y, floorPosition.z);
		}
		else{
			// Same horizontal blend as in the boss branch, used in normal levels while within
			// range.
			Vector3 mergedPos = Vector3.Lerp(new Vector3(lastPos.x, transform.position.y, lastPos.z), new Vector3(floorPosition.x, transform.position.y, floorPosition.z), (Time.time - lastTime) * 5.0f);
			transform.position = mergedPos;
		}
		
		count++;

		// Example: speed 0.01 gives a full lap of the path in 100 s, whatever the frame rate.
		pathPosition += (Time.deltaTime) * speed;
		// Stored after the move so the next call blends from where this one ended.
		lastTime = Time.time;
		lastPos = transform.position;
	}

	/// <summary>
	/// Public counterpart of the up swipe and up arrow: ends a slide, then jumps or double-jumps.
	/// </summary>
	public void PressUp()
	{
		if(sliding){
			sliding = false;
		}
		Jump();
	}

	/// <summary>
	/// Public counterpart of the down input: slides on the ground; in the air it dives and clears
	/// the hang-attack flag.
	/// </summary>
	public void PressDown()
	{
		if(grounded == true)
		{
			Slide();
		}
		else
		{
			Dive();
			attacking = false;
		}
	}

	/// <summary>
	/// Public counterpart of the left input: ends a slide and starts the tail spin.
	/// </summary>
	public void PressLeft()
	{
		sliding = false;
		SpinAttack();
	}

	/// <summary>
	/// Public counterpart of the right input. swing is consumed by characterAttack on the next
	/// gameplay frame, and HangTimer holds attacking for hangTime so a falling jump gets the hang
	/// force.
	/// </summary>
	public void PressRight()
	{
		swing = true;
		sliding = false;
		StartCoroutine(HangTimer(hangTime));
	}

	/// <summary>
	/// Reads swipe input when enabled, then the arrow keys every call, turning each into the same
	/// actions as the Press methods.
	/// </summary>
	public void DetectKeys()
	{
		if(swypeControl){
			if(Input.touchCount > 0){
				// The first frame of a touch records where the finger went down; later frames
				// measure the drag from there.
				if(!touching){
					touching = true;
					touchStartPos = Input.GetTouch(0).position;
				}

				float xMove = 0;
				float yMove = 0;
				bool hasCommitedMove = false;

				// The offsets are start minus current, so a positive xMove means the finger moved
				// left and a positive yMove means it moved down.
				if(touching && !hasCommitedTouch){
					xMove = touchStartPos.x - Input.GetTouch(0).position.x;
					yMove = touchStartPos.y - Input.GetTouch(0).position.y;

					// A drag must pass 7 pixels on either axis to count. Example: start (100,200),
					// now (90,203) gives xMove 10 and yMove -3, which is enough.
					if(Mathf.Abs(xMove) > 7 || Mathf.Abs(yMove) > 7)
						hasCommitedMove = true;
				}
				if(hasCommitedMove){
					// The larger axis decides. In the example above |10| > |-3|, and xMove > 0
					// means a left swipe, so the tail spin fires; a rightward drag starts an
					// attack instead.
					if(Mathf.Abs(xMove) > Mathf.Abs(yMove))
					{
						if(xMove > 0){
							sliding = false;
							SpinAttack();
						}
						else{
							swing = true;
							sliding = false;
							StartCoroutine(HangTimer(hangTime));
						}
					}
					else if(yMove > 0)
					{
						if(grounded == true)
						{
							Slide();
						}
						else
						{
							Dive();
							attacking = false;
						}
					}
					else
					{
						// Vertical drag: a positive yMove (downward) slides or dives, and any
						// other vertical drag jumps.
						if(sliding){
							sliding = false;
						}
						Jump();
					}
					
					hasCommitedMove = false;
					// Blocks further actions from the same touch until the else branch sees no
					// touches.
					hasCommitedTouch = true;
				}

			}
			else{
				// All fingers lifted: the next touch records a fresh start point and may fire
				// again.
				touching = false;
				hasCommitedTouch = false;
			}
		}

		/*************************************************************************/

		if (Input.GetKeyDown(KeyCode.UpArrow))
		{
			// The keys are checked whatever swypeControl is, so keyboard play works alongside
			// touch.
			if(sliding){
				sliding = false;
			}
			Jump();
		}
		if (Input.GetKeyDown(KeyCode.RightArrow))
		{
			swing = true;
			sliding = false;
			StartCoroutine(HangTimer(hangTime));
		}
		if (Input.GetKeyDown(KeyCode.LeftArrow))
		{
			sliding = false;
			SpinAttack();
		}
		// Down slides on the ground and dives in the air, matching the swipe branch.
		if (Input.GetKeyDown(KeyCode.DownArrow) && grounded == true)
		{
			Slide();
		}
		else if(Input.GetKeyDown(KeyCode.DownArrow))
		{
			Dive();
			attacking = false;
		}
	}

	/// <summary>
	/// Keeps attacking true for delay seconds, waiting by yielding once per frame. While attacking
	/// is true and the character falls during a jump, Update adds the upward hang force.
	/// </summary>
	IEnumerator HangTimer(float delay)
	{
		// Selects the main collider and disables the NK_Armature child's collider. Update flips
		// the pair back each frame depending on roll and slide animations.
		collider.enabled = true;
		transform.Find("NK_Armature").collider.enabled = false;
		
		attacking = true;
		
		// Uses Time.time, so the wait stretches and stops with Time.timeScale.
		float timer = Time.time + delay;
		while(Time.time < timer)//while hanging
		{
			yield return null; //wait until time's up
		}
		attacking = false;
	}
	
	/// <summary>
	/// Runs the tail spin for delay seconds. tailspin makes Update crossfade J_TailWhip1, and
	/// isDefending makes enemy collisions harmless and turns tongue hits back on the boss.
	/// </summary>
	IEnumerator TailTimer(float delay)
	{
		collider.enabled = true;
		transform.Find("NK_Armature").collider.enabled = false;
		
		// isAttacking is set to false on purpose here; the spin counts as defending, not
		// attacking.
		tailspin = true;
		isAttacking = false;
		isDefending = true;
		attacking = true;

		float timer = Time.time + delay;

		while(Time.time < timer){
			yield return null;
		}

		tailspin = false;
		attacking = false;
		isAttacking = false;
		isDefending = false;
	}

	/// <summary>
	/// Holds sliding and attacking for up to delay seconds. Update plays the slide animation and
	/// particles from sliding, and enemy collisions are ignored while it is set.
	/// </summary>
	IEnumerator SlideTimer(float delay)
	{
		sliding = true;
		attacking = true;

		float timer = Time.time + delay;
		// Ends early when another action (jump, attack or spin) clears sliding before time runs
		// out.
		while(Time.time < timer && sliding){//while sliding
			yield return null; //wait until time's up
		}
		sliding = false;
		attacking = false;
	}

	/// <summary>
	/// Starts the timed spin and plays the tail-whip clip on the main source.
	/// </summary>
	void SpinAttack()
	{
		StartCoroutine(TailTimer(tailTime));
		audio.clip = tailWhipClip;
		// The clip is swapped in either way, but only started when that source is idle, so a
		// running clip is not cut off.
		if(!audio.isPlaying)
			audio.Play();
	}

	/// <summary>
	/// Plays one of randomSounds on the added source with a 25 % chance; Random.Range with ints
	/// excludes the upper bound, so every index is valid.
	/// </summary>
	void PlayRandomSound()
	{
	
		if(Random.value < .25f && randomSounds.Length > 0){
			randomSoundPlayer.clip = randomSounds[Random.Range(0, randomSounds.Length)];
			randomSoundPlayer.Play();
		}
	}

	/// <summary>
	/// Called each gameplay frame. Spends a pending swing as the next combo hit, then enables or
	/// sheathes the weapon collider, particles and renderers to match the animation that is
	/// playing.
	/// </summary>
	void characterAttack()//Will need to extend this to different weapons later
	{
		// Checks run third hit, second hit, first hit. Example: a swing at sceneTimer 1.0 is hit
		// one (firstone 1.7); at 1.3 it is hit two (secondone 2.0); at 1.8 it is hit three; at 2.1
		// both windows have passed, so it is hit one again.
		if(swing && secondone > sceneTimer)//this is the little lingering combo thing at the end
		{
			animation.Play(attack3);//play the swing animation
			swing = false;
			PlayRandomSound();

			//########################################################
			if(gameSettings.swords1)
				audio.clip = woodenSwordClip[2];
			else if(gameSettings.swords4)
				audio.clip = darkKatanaClip[2];
			else if(gameSettings.staves4)
				audio.clip = moonScytheClip[2];
			else if(gameSettings.twins4)
				audio.clip = twinClubsClip[2];
			else if(gameSettings.claw4)
				audio.clip = clawsOfTheBeast[2];
			else if(currentWeapon.tag == "Claw")
				audio.clip = claw3Clip;
			else if (currentWeapon.tag == "Staff")
				audio.clip = staff3Clip;
			else if (currentWeapon.tag == "Sword")
				audio.clip = sword3Clip;
			else if (currentWeapon.tag == "Twin")
				audio.clip = twin3Clip;
			//#############################################################
			
			if(!audio.isPlaying)
				audio.Play();
		}
		else if(swing && firstone > sceneTimer)//this is playing the combo swings
		{
			// Opens the 0.7 s window in which another swing becomes the third hit.
			secondone = sceneTimer+.7f;//the little lingering combo thing at the end
			animation.Play(attack2);//play the swing animation
			swing = false;
			PlayRandomSound();
			
			//###########################################################
			if(gameSettings.swords1)
				audio.clip = woodenSwordClip[1];
			else if(gameSettings.swords4)
				audio.clip = darkKatanaClip[1];
			else if(gameSettings.staves4)
				audio.clip = moonScytheClip[1];
			else if(gameSettings.twins4)
				audio.clip = twinClubsClip[1];
			else if(gameSettings.claw4)
				audio.clip = clawsOfTheBeast[1];
			else if(currentWeapon.tag == "Claw")
				audio.clip = claw2Clip;
			else if (currentWeapon.tag == "Staff")
				audio.clip = staff2Clip;
			else if (currentWeapon.tag == "Sword")
				audio.clip = sword2Clip;
			else if (currentWeapon.tag == "Twin")
				audio.clip = twin2Clip;
			//#############################################################
			
			if(!audio.isPlaying)
				audio.Play();
		}//the first attack of the combo
		else if(swing)
		{
			// Without a weapon the swing flag stays set, so the request waits until a weapon is
			// assigned.
			if(currentWeapon == null)
				return;
			
			
			// Opens the 0.7 s window in which another swing becomes the second hit. Settings
			// weapon flags take precedence over the weapon tag when picking the clip, and each
			// clip array needs at least three entries.
			firstone = sceneTimer+.7f;//identifies attack1 still going on, then next attack
			animation.Play(attack1);//play the swing animation
			swing = false;
			PlayRandomSound();

			//###########################################################
			if(gameSettings.swords1)
				audio.clip = woodenSwordClip[0];
			else if(gameSettings.swords4)
				audio.clip = darkKatanaClip[0];
			else if(gameSettings.staves4)
				audio.clip = moonScytheClip[0];
			else if(gameSettings.twins4)
				audio.clip = twinClubsClip[0];
			else if(gameSettings.claw4)
				audio.clip = clawsOfTheBeast[0];
			else if(currentWeapon.tag == "Claw")
				audio.clip = claw1Clip;
			else if (currentWeapon.tag == "Staff")
				audio.clip = staff1Clip;
			else if (currentWeapon.tag == "Sword")
				audio.clip = sword1Clip;
			else if (currentWeapon.tag == "Twin")
				audio.clip = twin1Clip;
			//#############################################################
			

			audio.Play();
		}
		
		// While any combo animation plays, the weapon collider and weapon particles are on, and
		// the character counts as attacking for collision checks.
		if(animation.IsPlaying(attack1) || animation.IsPlaying(attack2) || animation.IsPlaying(attack3)){
			weapons.enabled = true;

			for(int i = 0; i < weaponParticles.Length; i++){
				weaponParticles[i].particleSystem.enableEmission = true;
				// The second weapon's particle list is walked with the same index as the first, so
				// it needs at least as many entries.
				if(weaponParticles2.Length != 0){
					weaponParticles2[i].particleSystem.enableEmission = true;
				}
			
			}
			isAttacking = true;
			isDefending = false;
			sheathing = false;
		}
		else
		{
			sheathing = true;//stay sheathed for a little bit before
		}
		
		// Runs on the first frame after the combo animations stop, while the collider is still
		// enabled. Turning the collider off makes this a one-time step that plays the sheath
		// animation and clears trails and particles.
		if(sheathing && weapons.enabled){
			isAttacking = false;
			isDefending = false;

			weapons.enabled = false;
			if(trails[0] != null)
				trails[0].enabled = false;
			animation.Play(sheath1);

			for(int i = 0; i < weaponParticles.Length; i++){
				weaponParticles[i].particleSystem.enableEmission = false;

				if(weaponParticles2.Length != 0){
					weaponParticles2[i].particleSystem.enableEmission = false;
				}
			}
		}

		// The weapon meshes are visible only while an attack or the sheath animation plays;
		// otherwise they are hidden.
		if((animation.IsPlaying(sheath1) || animation.IsPlaying(attack1) || animation.IsPlaying(attack2) || animation.IsPlaying(attack3)) && currentWeapon != null)
		{
			currentWeapon.renderer.enabled = true;
			if(currentWeapon2 != null)
				currentWeapon2.renderer.enabled = true;
		}
		else{
			if(currentWeapon != null)
				currentWeapon.renderer.enabled = false;
			if(currentWeapon2 != null)
				currentWeapon2.renderer.enabled = false;
		}
	}
	
	private float startUpTime = 0.0f;
	/// <summary>
	/// For level indices above 1, records the real time of loading; Update's start-up delays count
	/// from here.
	/// </summary>
	private void OnLevelWasLoaded(int level){
		if(level > 1){
			startUpTime = Time.realtimeSinceStartup;
		}
	}

	// Update is called once per frame
	void Update()
	{
		// Nothing runs until a CameraControls object exists; its component is then looked up once
		// and cached.
		if(GameObject.Find("CameraControls") == null)
			return;

		if(cameraControlls == null)
			cameraControlls = GameObject.Find("CameraControls").GetComponent<CameraControl>();

		// While paused, gameplay is skipped. In normal levels the character is held at a fixed
		// spot while the main camera's HealthDisplay counts down.
		if(pauseCalled)
		{
			if(Application.loadedLevelName != "Boss1Scene" && Application.loadedLevelName != "Boss2Scene"){
				if(cameraControlls.GetCurrentCamera() != null && cameraControlls.GetCurrentCamera().name == "Main Camera" && cameraControlls.GetCurrentCamera().GetComponent<HealthDisplay>().countingDown)
					transform.position = new Vector3(36.894f, -76.25f, -675.54f);

				// 2.7 s of real time after load, the spawn particle appears once at the path
				// start. Real time is used so that it keeps counting when timeScale is 0.
				if(Time.realtimeSinceStartup - startUpTime > 2.7f && showSpawnParticle){
					showSpawnParticle = false;
					Vector3 pathSpawnPos = iTween.PointOnPath(controlsPath,0);
					Instantiate(spawnParticle, pathSpawnPos, Quaternion.identity);
				}
			}

			return;
		}

		// In normal levels gameplay waits 3.5 s of real time after load, just after the 2.7 s
		// spawn effect.
		if(Time.realtimeSinceStartup - startUpTime < 3.5f && Application.loadedLevelName != "Boss1Scene" && Application.loadedLevelName != "Boss2Scene"){
			return;
		}

		// Attack names stay empty until a weapon with a known tag is present, so this retries
		// every frame until then.
		if(attack1 == string.Empty){
			SetWeapon();
		}

		// Full gameplay runs only outside the menu and opening scenes and while the active camera
		// is named Main Camera. Otherwise the branches at the end freeze the character.
		if(Application.loadedLevelName != "MenuScreen" && Application.loadedLevelName != "OpeningScene" && cameraControlls.GetCurrentCamera().name == "Main Camera" ){
			// At 5 lives or fewer the arm pieces are hidden one time.
			if(Lives <= 5 && !armorIsHidden){
				for(int i = 0; i < armPieces.Length; i++)
					armPieces[i].renderer.enabled = false;
				armorIsHidden = true;
			}

			// Falling below y -10 outside Boss1Scene restarts the path and lifts the character to
			// y 0.5; MoveCharacter then blends it back over the start of the path.
			if(transform.position.y < -10 && Application.loadedLevelName != "Boss1Scene"){
				pathPosition = 0;
				transform.position = new Vector3(transform.position.x, 0.5f, transform.position.z);
			}
			
			// The freeze branches put the rigidbody to sleep, so it is woken on every gameplay
			// frame.
			if(rigidbody.IsSleeping())
				rigidbody.WakeUp();
			
			// Weapon particle lists are filled lazily once a weapon exists, and the weapon meshes
			// start hidden.
			if(weaponParticles.Length == 0)
			{
				if(currentWeapon != null){
					currentWeapon.renderer.enabled = false;
					weaponParticles = currentWeapon.GetComponentsInChildren(typeof(ParticleSystem));
				}
				if(currentWeapon2 != null){
					currentWeapon2.renderer.enabled = false;
					weaponParticles2 = currentWeapon2.GetComponentsInChildren(typeof(ParticleSystem));
				}
			}
				
			
			// Runs on the first gameplay frame after a freeze, because the freeze branches reset
			// placed. It sets the combo names from the weapon tag and turns physics back on.
			if(!placed)
			{
				if(currentWeapon != null)
				{
					switch(currentWeapon.tag)
					{
						case "Claw":
							attack1 = "J_AttackUnarmedC1";	
							attack2 = "J_AttackUnarmedC2";			/*setting attributes*/
							attack3 = "J_AttackUnarmedC3";			/*setting attributes*/
							sheath1 = "J_SheathUnarmed";			/*setting attributes*/
							break;
						case "Staff":
							attack1 = "J_AttackStaffC1";
							attack2 = "J_AttackStaffC2";			/*setting attributes*/
							attack3 = "J_AttackStaffC3";			/*setting attributes*/
							sheath1 = "J_SheathStaff";			/*setting attributes*/
							break;
						case "Sword":
							attack1 = "J_AttackSwordC1";
							attack2 = "J_AttackSwordC2";			/*setting attributes*/
							attack3 = "J_AttackSwordC3";			/*setting attributes*/
							sheath1 = "J_SheathSword";			/*setting attributes*/
							break;
						case "Twin":
							attack1 = "J_AttackSaiC1";
							attack2 = "J_AttackSaiC2";			/*setting attributes*/
							attack3 = "J_AttackSaiC3";			/*setting attributes*/
							sheath1 = "J_SheathSai";			/*setting attributes*/
							break;
					}
				}
				
				rigidbody.useGravity = true;
				collider.enabled = true;
				placed = true;
			}

			// Vertical speed is cached for the falling test below and for Jump's double-jump
			// compensation.
			velocity = rigidbody.velocity.y;
			sceneTimer += Time.deltaTime;
			
			// Setting the inspector flag saves the tuning values one time and clears the flag.
			if(SAVE_CHANGES)//this only works in the editor..
			{
				SaveXML();
				SAVE_CHANGES = false;
			}
			
			characterAttack();
			
			// During the land-roll and slide animations the main collider is off and the
			// NK_Armature child's collider takes over; the rest of the time it is the other way
			// round.
			if(animation.IsPlaying("J_LandRoll1") || animation.IsPlaying("J_Slide1"))
			{
				collider.enabled = false;
				transform.Find("NK_Armature").collider.enabled = true;
			}
			else
			{
				collider.enabled = true;
				transform.Find("NK_Armature").collider.enabled = false;
			}
			
			// death is set by collision handlers that have already taken a life and moved the
			// character. This block plays the effect and starts a 0.5 s freeze.
			if(death == true)//the character has been hit in below
			{
				Vector3 particlePos = new Vector3(transform.position.x,transform.position.y + .5f,transform.position.z);
				ParticleSystem deathEffect = null;
				// Lives here is already decremented. Example: MaxLives 3 plus Armor 3 gives 6; one
				// hit leaves 5, which still shows the armored effect.
				if(Lives >= 5)
					deathEffect = Instantiate(particles[(int)particle.armordeath],particlePos, Quaternion.identity) as ParticleSystem;
				else
					deathEffect = Instantiate(particles[(int)particle.death],particlePos, Quaternion.identity) as ParticleSystem;
				
				deathEffect.Play();//this is the particle explosion when you die
				deathEffect.audio.Play();//this is the hit sound
				
				cameraPause = true;//start the pause on the camera
				// Restarts the path from its beginning and stops the run until the pause ends.
				pathPosition = 0;
				speed = 0;
				pause = sceneTimer + 0.5f;//0.5f means 0.5 second pause
				death = false;
				
				Destroy(deathEffect.gameObject, 0.5f);//destroy the particles after 0.5 seconds
				
				// Restarts the invincibility window when the effect plays.
				invincibleStart = Time.time;
			}
			
			// Once sceneTimer passes the pause deadline, speed is rewritten from tempspeed every
			// frame. Boss1Scene is left out and keeps whatever speed it has.
			if(Application.loadedLevelName != "Boss1Scene" && sceneTimer > pause){//pause over
				speed = tempspeed;
				cameraPause = false;
			}
			
			// Ends the game one time when lives run out: time stops and the post-game camera that
			// fits the scene is selected.
			if(Lives <= 0 && !endGameCalled){
				endGameCalled = true;
				Time.timeScale = 0;
				if(Application.loadedLevelName == "Dojo Endless"){
					GameObject.Find("CameraControls").GetComponent<CameraControl>().Select("PostGameEndless");
				}
				else if(Application.loadedLevelName == "1_bamboo tutorial"){
					GameObject.Find("CameraControls").GetComponent<CameraControl>().Select("PostGameTutorialFail");
				}
				else{
					GameObject.Find("CameraControls").GetComponent<CameraControl>().Select("PostGameFail");
				}

				// In these boss scenes the boss audio is muted and every Wave object is removed.
				if(Application.loadedLevelName == "Boss2Scene" || Application.loadedLevelName == "Boss3Scene"){
					GameObject.Find("BossController").audio.mute = true;
					foreach(GameObject wave in GameObject.FindGameObjectsWithTag("Wave"))
						Destroy(wave);
				}


			}
			
			// Counts as falling only when airborne and moving down faster than 0.7 units per
			// second.
			if(velocity < -.7 && grounded == false)
			{
				falling = true;
			}
			else
			{
				falling = false;
			}
			
			if(jumping || doubleJumping)
			{
				if( falling && attacking == true)
				{
					// A steady upward force while falling during a jump with an attack active
					// slows the descent, giving the hang effect.
					rigidbody.AddRelativeForce(transform.up * hangForce , ForceMode.Force);
				}
			}
			
			// On the ground and not sliding: the run animation and looping run sound play, and one
			// run-dust instance follows the run particle template's transform.
			if(grounded == true && sliding == false)
			{
				characterSounds.clip = run;
				animation.CrossFade("J_Run1");
				
				characterSounds.loop = true;
				characterSounds.pitch = 1;
				if(!characterSounds.isPlaying)
					characterSounds.Play();
				
				if(running == null){
					running = Instantiate(particles[(int)particle.run],particles[(int)particle.run].transform.position, particles[(int)particle.run].transform.rotation) as ParticleSystem;
					running.Play();
				}
				else{
					running.gameObject.transform.position = particles[(int)particle.run].transform.position;
					running.gameObject.transform.rotation = particles[(int)particle.run].transform.rotation;
				}
			}
			else
			{
				//the sound of walking
				characterSounds.Stop();
				// Any other state stops the run sound and removes the run dust.
				if(running != null){
					Destroy(running.gameObject);
				}
			}
			
			// Take-off effects fire on the frame after Jump sets liftoff, and the jump particles
			// are cleaned up after 0.8 s.
			if(liftoff == true)
			{
				Vector3 particlePos = new Vector3(transform.position.x,transform.position.y,transform.position.z);
				ParticleSystem jump1 = Instantiate(particles[(int)particle.jump1],particlePos, particles[(int)particle.jump1].transform.rotation) as ParticleSystem;
				ParticleSystem jump2 = Instantiate(particles[(int)particle.jump2],particlePos, particles[(int)particle.jump2].transform.rotation) as ParticleSystem;
				jump1.Play();
				jump2.Play();
				Destroy(jump1.gameObject, .8f);
				Destroy(jump2.gameObject, .8f);
				animation.Play("J_Jump1");
				liftoff = false;
			}
			
			// During either jump, falling switches to the fall loop; a rising double jump shows
			// its own animation.
			if(jumping || doubleJumping)
			{
				if(falling)
				{
					animation.CrossFade("J_FallLoop");
				}
			}
			
			if(doubleJumping && !falling)
			{
				animation.CrossFade("J_DoubleJump1");
			}
			
			// Sliding forces grounded on and jumping off, so a jump pressed during a slide is a
			// fresh ground jump.
			if(sliding)
			{
				jumping = false;
				grounded = true;
				animation.CrossFade("J_Slide1");
				
				if(slider == null){
					slider = Instantiate(particles[(int)particle.slide],particles[(int)particle.slide].transform.position, particles[(int)particle.slide].transform.rotation) as ParticleSystem;
					slider.Play();
				}
				else{
					slider.gameObject.transform.position = particles[(int)particle.slide].transform.position;
					slider.gameObject.transform.rotation = particles[(int)particle.slide].transform.rotation;
				}
			}
			else if(slider != null){
				Destroy(slider.gameObject);
			}
			
			// A mid-air dive counts as an attack, so enemy contacts during it do no harm.
			if(diving && grounded == false){
				isAttacking = true;
				isDefending = false;
				animation.Play("J_Dive1");
			}
			
			if(tailspin)
			{
				animation.CrossFade("J_TailWhip1");
			}
			// Input is read after this frame's animation logic, and its flags take effect on the
			// next frame; the path move runs last.
			DetectKeys();
			MoveCharacter();


		}
		else if(Application.loadedLevelName == "MenuScreen" || Application.loadedLevelName == "OpeningScene" 
				|| Application.loadedLevelName == "Boss1Scene"){
			
			// Menu, opening and Boss1 scenes without the main camera: physics and animation are
			// switched off and placed is reset, so the setup block runs again when gameplay
			// resumes.
			rigidbody.useGravity = false;
			collider.enabled = false;
			placed = false;
			speed = 0;
			cameraPause = true;
			rigidbody.Sleep();
			animation.Stop();
		}
		else{
			// Same freeze for any other scene whose active camera is not the main one.
			rigidbody.useGravity = false;
			collider.enabled = false;
			placed = false;
			speed = 0;
			cameraPause = true;
			rigidbody.Sleep();
			animation.Stop();
		}
	}

	/// <summary>
	/// Maps the weapon tag to the combo and sheath animation names; any other tag leaves them
	/// unchanged.
	/// </summary>
	void SetWeapon(){
		if(currentWeapon != null)
		{
			switch(currentWeapon.tag)
			{
			case "Claw":
				attack1 = "J_AttackUnarmedC1";	
				attack2 = "J_AttackUnarmedC2";			/*setting attributes*/
				attack3 = "J_AttackUnarmedC3";			/*setting attributes*/
				sheath1 = "J_SheathUnarmed";			/*setting attributes*/
				break;
			case "Staff":
				attack1 = "J_AttackStaffC1";
				attack2 = "J_AttackStaffC2";			/*setting attributes*/
				attack3 = "J_AttackStaffC3";			/*setting attributes*/
				sheath1 = "J_SheathStaff";			/*setting attributes*/
				break;
			case "Sword":
				attack1 = "J_AttackSwordC1";
				attack2 = "J_AttackSwordC2";			/*setting attributes*/
				attack3 = "J_AttackSwordC3";			/*setting attributes*/
				sheath1 = "J_SheathSword";			/*setting attributes*/
				break;
			case "Twin":
				attack1 = "J_AttackSaiC1";
				attack2 = "J_AttackSaiC2";			/*setting attributes*/
				attack3 = "J_AttackSaiC3";			/*setting attributes*/
				sheath1 = "J_SheathSai";			/*setting attributes*/
				break;
			}
		}
	}

	/// <summary>
	/// Pauses the movement sound and blocks gameplay in Update until ResumeSound.
	/// </summary>
	public void PauseSound()
	{
		characterSounds.Pause();
		pauseCalled = true;
	}
	
	/// <summary>
	/// Restarts the movement sound and lets Update run gameplay again.
	/// </summary>
	public void ResumeSound()
	{
		characterSounds.Play();
		pauseCalled = false;
	}
		
	void RangedAttack()
	{
		
	}
	
	void NinpoAttack()
	{
		
	}
	
	/// <summary>
	/// Starts the timed slide and plays the slide clip on both the movement and main sources.
	/// </summary>
	void Slide()//character slides to avoid bottom (not done, needs animations)
	{
		PlayRandomSound();
		StartCoroutine(SlideTimer(slideTime));
		characterSounds.clip = slideClip;
		characterSounds.Play();
		
		audio.clip = slideClip;
		audio.Play();
	}
	
	void Dive()//character dives on arrow key down if he's not on the ground
	{
		PlayRandomSound();
		// A downward impulse of diveSpeed changes velocity at once. Clearing both jump flags makes
		// the next Ground or Obstacle contact choose the land roll.
		rigidbody.AddRelativeForce(transform.up * -diveSpeed, ForceMode.Impulse);//velocity down and applied near instantly
		diving = true;
		jumping = false;
		doubleJumping = false;
		
		audio.clip = diveClip;
		audio.Play();
	}
	
	/// <summary>
	/// Double-jumps when already in a single jump, or jumps from the ground. A third press while
	/// double-jumping does nothing.
	/// </summary>
	void Jump()
	{
		// The double-jump check comes first: the ground branch sets jumping, and checking in the
		// other order would let one press do both.
		if(jumping && !doubleJumping)
		{
			characterSounds.loop = false;
			characterSounds.Pause();
			
			audio.clip = jump2;
			audio.Play();
			
			PlayRandomSound();
			
			// Subtracting the current vertical speed cancels the fall. Example: velocity -3 and
			// doubleJumpForce 8 give an impulse of 11, which with a mass of 1 gives the same
			// upward speed as a double jump from rest.
			rigidbody.AddRelativeForce(transform.up * (doubleJumpForce - velocity), ForceMode.Impulse);//opposite force for d-j
			doubleJumping = true;

			GameObject particle = (GameObject)Instantiate(doubleJumpParticle, doubleJumpParticle.transform.position, Quaternion.identity);
			particle.particleSystem.enableEmission = true;
			particle.particleSystem.Play();
			Destroy(particle, 1f);
		}
		if(grounded)
		{
			characterSounds.loop = false;
			characterSounds.Pause();
			
			audio.clip = jump;
			audio.Play();
			
			PlayRandomSound();
			
			// Ground jump. grounded is cleared here rather than on leaving the floor, so the next
			// landing collision is what sets it again.
			rigidbody.AddRelativeForce(transform.up * jumpForce, ForceMode.Impulse);//regular force for jump
			jumping = true;
			liftoff = true;
			grounded = false;
		}
	}

	
	/// <summary>
	/// Landing after a double jump: plays the medium landing animation and clip, and a dust burst
	/// that is removed after 0.8 s.
	/// </summary>
	void LandMedium()
	{
		characterSounds.clip = land;
		characterSounds.loop = false;
		animation.Play("J_LandMed1");
		characterSounds.Play();
		
		//instantiate dust
		Vector3 particlePos = new Vector3(transform.position.x,transform.position.y,transform.position.z);
		ParticleSystem landMedPrefab = Instantiate(particles[(int)particle.medland],particlePos, particles[(int)particle.medland].transform.rotation) as ParticleSystem;
		landMedPrefab.Play();
		Destroy(landMedPrefab.gameObject,.8f);
		
		audio.clip = landMediumClip;
		audio.Play();
	}
	
	/// <summary>
	/// Landing after a single jump: soft landing animation, clip and dust that is removed after 0.8
	/// s.
	/// </summary>
	void LandSoft()
	{
		characterSounds.clip = land;
		characterSounds.loop = false;
		animation.Play("J_LandSoft1");
		characterSounds.Play();

		//instantiate dust
		Vector3 particlePos = new Vector3(transform.position.x,transform.position.y, transform.position.z);
		ParticleSystem landSoftPrefab = Instantiate(particles[(int)particle.softland], particlePos, particles[(int)particle.softland].transform.rotation) as ParticleSystem;
		landSoftPrefab.Play();
		Destroy(landSoftPrefab.gameObject,.8f);
		
		audio.clip = landSoftClip;
		audio.Play();
	}

	/// <summary>
	/// Landing out of a dive. While J_LandRoll1 plays, Update switches colliders and IsDiving
	/// returns true, which protects against enemies.
	/// </summary>
	void LandRoll()
	{		
		characterSounds.clip = land;
		characterSounds.loop = false;
		characterSounds.Play();
		animation.Play("J_LandRoll1");
		
		Vector3 particlePos = new Vector3(transform.position.x,transform.position.y,transform.position.z);
		ParticleSystem landParticle = Instantiate(particles[(int)particle.hardland],particlePos, particles[(int)particle.hardland].transform.rotation) as ParticleSystem;
		landParticle.Play();
		Destroy(landParticle.gameObject, .8f);
		
		audio.clip = rollClip;
		audio.Play();
	}
	
	/// <summary>
	/// Handles hits and landings by tag. The blocks are independent, so the order only matters
	/// within the landing logic. The tutorial scene never takes lives.
	/// </summary>
	void OnCollisionEnter(Collision collision)
	{
		//here we need to check where we collided and determine where we died
		if(collision.gameObject.tag == "FoxObstacle" && !collision.gameObject.GetComponent<FoxObstacle>().IsHit())
		{
			// A fox obstacle costs a life only once, because it is marked as hit. It sets no death
			// flag, so the character keeps running without a path reset.
			if(Application.loadedLevelName != "1_bamboo tutorial") Lives--;
			
			// The armored death clip is used while 5 or more lives remain after this hit, if one
			// is assigned.
			if(Lives >= 5 && armorDieClip != null)
				audio.clip = armorDieClip;
			else
				audio.clip = dieClip;
			
			audio.Play();
			collision.gameObject.GetComponent<FoxObstacle>().Hit();

			GameObject particle = (GameObject)Instantiate(deathParticle, transform.position, Quaternion.identity);
			Destroy(particle, 5f);
		}
		
		// Death-tag contacts are ignored for 0.3 s after the last life loss.
		if(collision.gameObject.tag == "Death" && Time.time - invincibleStart > .3f)
		{
			foreach(ContactPoint contact in collision.contacts)
			{	
				// Contacts on the weapon collider don't count. The first contact on any other
				// collider costs one life and the loop stops, so one collision takes at most one
				// life.
				if(contact.thisCollider != weapons)
				{
					death = true;
					if(Application.loadedLevelName != "1_bamboo tutorial") Lives--;
					transform.position = new Vector3(transform.position.x, 0.5f, transform.position.z);	

					if(Lives >= 5 && armorDieClip != null)
						audio.clip = armorDieClip;
					else
						audio.clip = dieClip;
					
					audio.Play();

					invincibleStart = Time.time;
					break;
				}
			}
		}

		if(collision.gameObject.tag == "EnemyStand" || collision.gameObject.tag == "EnemyMove")
		{
			// Enemies hurt only when the character is not attacking, defending, sliding or
			// rolling, and only 2 s after the last hit. The character is then moved to y 0.5 and
			// death starts the respawn pause.
			if(!isAttacking && !isDefending && !sliding && !IsDiving() && Time.time - invincibleStart > 2) {
				death = true;
				if(Application.loadedLevelName != "1_bamboo tutorial") Lives--;
				transform.position = new Vector3(transform.position.x, 0.5f, transform.position.z);	
				
				if(Lives >= 5 && armorDieClip != null)
					audio.clip = armorDieClip;
				else
					audio.clip = dieClip;

				audio.Play();

				invincibleStart = Time.time;
			}
		}


		// Enemy obstacles take a life under the same protections but set no death flag, so there
		// is no respawn pause.
		if(collision.gameObject.tag == "EnemyObstacle" && !isAttacking && !isDefending && !sliding && Time.time - invincibleStart > 2)
		{
			if(Application.loadedLevelName != "1_bamboo tutorial") Lives--;
			
			if(Lives >= 5 && armorDieClip != null)
				audio.clip = armorDieClip;
			else
				audio.clip = dieClip;
			
			audio.Play();

			GameObject particle = (GameObject)Instantiate(deathParticle, transform.position, Quaternion.identity);
			Destroy(particle, 5f);

			invincibleStart = Time.time;
		}
		// Obstacles act as floors: a landing animation is chosen from the jump state, and all air
		// flags are reset on every contact.
		if(collision.gameObject.tag == "Obstacle")
		{		
			// The dive is checked first. Dive clears both jump flags, so after a dive only the
			// roll can match.
			if(diving == true)//going from a dive to a landroll
			{
				LandRoll();
				isAttacking = false;
				isDefending = false;
			}
			if(doubleJumping && falling && !diving)
			{
				LandMedium();
			}
			if(!doubleJumping && jumping && falling && !diving)
			{
				LandSoft();
			}
			grounded = true;
			jumping = false;
			doubleJumping = false;
			diving = false;
		}
		
		// Ground uses the same landing choice as Obstacle, but the flags are reset only if the
		// character was airborne.
		if(collision.gameObject.tag == "Ground")
		{
			if(diving == true)//going from a dive to a landroll
			{
				isAttacking = false;
				isDefending = false;
				LandRoll();
			}
			if(doubleJumping && falling && !diving)
			{
				LandMedium();
			}
			if(!doubleJumping && jumping && falling && !diving)
			{
				LandSoft();
			}
			if(grounded == false)
			{
				grounded = true;
				jumping = false;
				doubleJumping = false;
				diving = false;
			}
		}
		
		
		// Projectiles take a life and start the respawn pause, with no invincibility check.
		if(collision.gameObject.tag == "Projectile")
		{
			death = true;
			if(Application.loadedLevelName != "1_bamboo tutorial") Lives--;
			transform.position = new Vector3(transform.position.x, 0.5f, transform.position.z);
			invincibleStart = Time.time;
		}
		
		// Boss projectiles only take a life and restart the invincibility window.
		if(collision.gameObject.tag == "BossProjectile")
		{
			if(Application.loadedLevelName != "1_bamboo tutorial") Lives--;
			invincibleStart = Time.time;
		}
	}
	
	/// <summary>
	/// Total lives are the XML base plus armor from Settings.
	/// </summary>
	void UpdateLives()
	{
		// Start calls LoadXML, which calls this, before Start assigns gameSettings. The Settings
		// object is therefore looked up here by tag.
		if(gameSettings == null)
			gameSettings = GameObject.FindGameObjectWithTag("Settings").GetComponent<Settings>();
		
		Armor = gameSettings.GetArmor();
		Lives = MaxLives + Armor;
	}

	/// <summary>
	/// Trigger hits share a 1 s cooldown. A tongue contact while attacking or defending is sent
	/// back to the boss's ToadScript instead of costing a life.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if(other.name == "Tounge" && Time.time - lastTongueHit > 1f)
		{
			lastTongueHit = Time.time;
			if(isAttacking || isDefending){
				GameObject.FindGameObjectWithTag("BossEnemy").GetComponent<ToadScript>().TakeTongueHit(other.transform.position);
			}
			else if(Application.loadedLevelName != "1_bamboo tutorial") Lives--;


		}

		// Waves take a life outside the tutorial and share the tongue cooldown.
		if(other.tag == "Wave" && Time.time - lastTongueHit > 1f)
		{
			lastTongueHit = Time.time;
			if(Application.loadedLevelName != "1_bamboo tutorial") Lives--;
		}
	}
	
	/// <summary>
	/// Lets other scripts take one life; no effects and no invincibility window are applied.
	/// </summary>
	public void TakeHit()
	{
		if(Application.loadedLevelName != "1_bamboo tutorial")
			Lives--;
	}
	
	/// <summary>
	/// Only in Dojo Endless. Both fields are raised so the post-pause restore keeps the gain.
	/// Example: 400 calls add 1.0 to speed.
	/// </summary>
	public void IncreaseSpeed()
	{
		if(Application.loadedLevelName == "Dojo Endless"){
			speed += .0025f;
			tempspeed += .0025f;
		}
	}

	//--------//
	

	public void LoadXML()
	{
		// Parses the tuning asset's text as XML.
		XmlDocument xmlDoc = new XmlDocument();
		// No resolver, so external entities and DTDs in the asset are not fetched.
		xmlDoc.XmlResolver = null;
		xmlDoc.LoadXml(GameAsset.text);
		
		
		// After this loop nodeDeep holds the children of the last top-level node. With an XML
		// declaration first, that is the root element's children, where the values live.
		XmlNodeList nodeList = xmlDoc.ChildNodes;
		XmlNodeList nodeDeep = null;

		foreach (XmlNode node in nodeList)
		{
			nodeDeep = node.ChildNodes;
		}

		// Each child is matched by exact tag name. Unknown tags are skipped, and fields with no
		// tag keep their inspector values.
		foreach (XmlNode node in nodeDeep)
		{ 
			
			
			if(node.Name == "Speed")
			{
				// float.Parse follows the current culture and throws on text it cannot read, which
				// stops the rest of Start.
				speed = float.Parse(node.InnerText);
			}
			if(node.Name == "HangForce")
			{
				hangForce = float.Parse(node.InnerText);
			}
			if(node.Name == "HangTime")
			{
				hangTime = float.Parse(node.InnerText);
			}
			if(node.Name == "SlideTime")
			{
				slideTime = float.Parse(node.InnerText);
			}
			if(node.Name == "TailTime")
			{
				tailTime = float.Parse(node.InnerText);
			}
			if(node.Name == "JumpForce")
			{
				jumpForce = float.Parse(node.InnerText);
			}
			if(node.Name == "DoubleJumpForce")
			{
				doubleJumpForce = float.Parse(node.InnerText);
			}
			if(node.Name == "DiveSpeed")
			{
				diveSpeed = float.Parse(node.InnerText);
			}
			if(node.Name == "Gravity")
			{
				gravity = float.Parse(node.InnerText);
			}
			if(node.Name == "RunAnimation_speed")
			{
				runAnimation_speed = float.Parse(node.InnerText);
			}
			if(node.Name == "RunAnimation_time")
			{
				runAnimation_time = float.Parse(node.InnerText);
			}
			if(node.Name == "JumpAnimation_speed")
			{
				jumpAnimation_speed = float.Parse(node.InnerText);
			}
			if(node.Name == "JumpAnimation_time")
			{
				jumpAnimation_time = float.Parse(node.InnerText);
			}
			if(node.Name == "SlideAnimation_time")
			{
				slideAnimation_time = float.Parse(node.InnerText);
			}
			if(node.Name == "SlideAnimation_speed")
			{
				slideAnimation_speed = float.Parse(node.InnerText);
			}
			if(node.Name == "DoubleAnimation_speed")
			{
				doubleAnimation_speed = float.Parse(node.InnerText);
			}
			if(node.Name == "DoubleAnimation_time")
			{
				doubleAnimation_time = float.Parse(node.InnerText);
			}
			if(node.Name == "FallAnimation_speed")
			{
				fallAnimation_speed = float.Parse(node.InnerText);
			}
			if(node.Name == "FallAnimation_time")
			{
				fallAnimation_time = float.Parse(node.InnerText);
			}
			if(node.Name == "LandAnimation_speed")
			{
				landAnimation_speed = float.Parse(node.InnerText);
			}
			if(node.Name == "LandAnimation_time")
			{
				landAnimation_time = float.Parse(node.InnerText);
			}
			if(node.Name == "Land2Animation_speed")
			{
				land2Animation_speed = float.Parse(node.InnerText);
			}
			if(node.Name == "Land2Animation_time")
			{
				land2Animation_time = float.Parse(node.InnerText);
			}
			if(node.Name == "Land3Animation_speed")
			{
				land3Animation_speed = float.Parse(node.InnerText);
			}
			if(node.Name == "Land3Animation_time")
			{
				land3Animation_time = float.Parse(node.InnerText);
			}
			if(node.Name == "DiveAnimation_speed")
			{
				diveAnimation_speed = float.Parse(node.InnerText);
			}
			if(node.Name == "DiveAnimation_time")
			{
				diveAnimation_time = float.Parse(node.InnerText);
			}
			if(node.Name == "SwordAnimation_speed")
			{
				swordAnimation_speed = float.Parse(node.InnerText);//Sword Animation
			}
			if(node.Name == "SwordAnimation_time")
			{
				swordAnimation_time = float.Parse(node.InnerText);//Sword Animation
			}
			if(node.Name == "SwordAnimation2_speed")
			{
				swordAnimation2_speed = float.Parse(node.InnerText);//Sword Animation
			}
			if(node.Name == "SwordAnimation2_time")
			{
				swordAnimation2_time = float.Parse(node.InnerText);//Sword Animation
			}
			if(node.Name == "SwordAnimation3_speed")
			{
				swordAnimation3_speed = float.Parse(node.InnerText);//Sword Animation
			}
			if(node.Name == "SwordAnimation3_time")
			{
				swordAnimation3_time = float.Parse(node.InnerText);//Sword Animation
			}
			if(node.Name == "StaffAnimation_speed")
			{
				staffAnimation_speed = float.Parse(node.InnerText);//Staff Animation
			}
			if(node.Name == "StaffAnimation_time")
			{
				staffAnimation_time = float.Parse(node.InnerText);//Staff Animation
			}
			if(node.Name == "StaffAnimation2_speed")
			{
				staffAnimation2_speed = float.Parse(node.InnerText);//Staff Animation
			}
			if(node.Name == "StaffAnimation2_time")
			{
				staffAnimation2_time = float.Parse(node.InnerText);//Staff Animation
			}
			if(node.Name == "StaffAnimation3_speed")
			{
				staffAnimation3_speed = float.Parse(node.InnerText);//Staff Animation
			}
			if(node.Name == "StaffAnimation3_time")
			{
				staffAnimation3_time = float.Parse(node.InnerText);//Staff Animation
			}
			if(node.Name == "ClawAnimation_speed")
			{
				clawAnimation_speed = float.Parse(node.InnerText);//Claw Animation
			}
			if(node.Name == "ClawAnimation_time")
			{
				clawAnimation_time = float.Parse(node.InnerText);//Claw Animation
			}
			if(node.Name == "ClawAnimation2_speed")
			{
				clawAnimation2_speed = float.Parse(node.InnerText);//Claw Animation
			}
			if(node.Name == "ClawAnimation2_time")
			{
				clawAnimation2_time = float.Parse(node.InnerText);//Claw Animation
			}
			if(node.Name == "ClawAnimation3_speed")
			{
				clawAnimation3_speed = float.Parse(node.InnerText);//Claw Animation
			}
			if(node.Name == "ClawAnimation3_time")
			{
				clawAnimation3_time = float.Parse(node.InnerText);//Claw Animation
			}
			if(node.Name == "TwinAnimation_speed")
			{
				twinAnimation_speed = float.Parse(node.InnerText);//Twin Animation
			}
			if(node.Name == "TwinAnimation_time")
			{
				twinAnimation_time = float.Parse(node.InnerText);//Twin Animation
			}
			if(node.Name == "TwinAnimation2_speed")
			{
				twinAnimation2_speed = float.Parse(node.InnerText);//Twin Animation
			}
			if(node.Name == "TwinAnimation2_time")
			{
				twinAnimation2_time = float.Parse(node.InnerText);//Twin Animation
			}
			if(node.Name == "TwinAnimation3_speed")
			{
				twinAnimation3_speed = float.Parse(node.InnerText);//Twin Animation
			}
			if(node.Name == "TwinAnimation3_time")
			{
				twinAnimation3_time = float.Parse(node.InnerText);//Twin Animation
			}
			if(node.Name == "AttackAnimation_speed")
			{
				attackAnimation_speed = float.Parse(node.InnerText);
			}
			if(node.Name == "AttackAnimation_time")
			{
				attackAnimation_time = float.Parse(node.InnerText);
			}
			if(node.Name == "TailAnimation_speed")
			{
				tailAnimation_speed = float.Parse(node.InnerText);
			}
			if(node.Name == "TailAnimation_time")
			{
				tailAnimation_time = float.Parse(node.InnerText);
			}
			if(node.Name == "SheathAnimation_speed")
			{
				sheathAnimation_speed = float.Parse(node.InnerText);
			}
			if(node.Name == "SheathAnimation_time")
			{
				sheathAnimation_time = float.Parse(node.InnerText);
			}
			if(node.Name == "Sheath2Animation_speed")
			{
				sheath2Animation_speed = float.Parse(node.InnerText);
			}
			if(node.Name == "Sheath2Animation_time")
			{
				sheath2Animation_time = float.Parse(node.InnerText);
			}
			if(node.Name == "Sheath3Animation_speed")
			{
				sheath3Animation_speed = float.Parse(node.InnerText);
			}
			if(node.Name == "Sheath3Animation_time")
			{
				sheath3Animation_time = float.Parse(node.InnerText);
			}
			if(node.Name == "Sheath4Animation_speed")
			{
				sheath4Animation_speed = float.Parse(node.InnerText);
			}
			if(node.Name == "Sheath4Animation_time")
			{
				sheath4Animation_time = float.Parse(node.InnerText);
			}
			if(node.Name == "Score")
			{
				Score = int.Parse(node.InnerText);
			}
			if(node.Name == "Health")
			{
				Health = int.Parse(node.InnerText);
			}
			if(node.Name == "Stamina")
			{
				Stamina = int.Parse(node.InnerText);
			}
			if(node.Name == "Lives")
			{
				// Lives in the file sets the base count, and UpdateLives then adds armor to give
				// the starting lives.
				MaxLives = int.Parse(node.InnerText);
				UpdateLives();
			}

			
		}
		
	}
	
	/// <summary>
	/// Writes the current tuning values back to a text file in the project's data folder, using the
	/// tag names LoadXML reads.
	/// </summary>
	void SaveXML()
	{
		// The file name is the asset's name with .txt added, inside Application.dataPath.
		string filePath = Application.dataPath + "/" + GameAsset.name + ".txt";
		
		
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.XmlResolver = null;
		

		// Nothing is written unless that file already exists.
		if(File.Exists(filePath)){
			xmlDoc.Load(filePath);
			XmlElement elmRoot = xmlDoc.DocumentElement;      //This XMLDoc Root
			// Clears the existing root so the file holds only the values written below.
			elmRoot.RemoveAll(); //Remove all the elements (will need this function)
			
			
			//CODE to ADD NODE to XML
			
			//this is to make the nodes
			XmlElement elmNew = xmlDoc.CreateElement("Character");	//<item>
			XmlElement elmSpeed = xmlDoc.CreateElement("Speed");	//<ItemString>
			// ToString uses the current culture, matching the float.Parse culture used in LoadXML.
			elmSpeed.InnerText = speed.ToString();					//set value for Element ex: <ItemString>saveThisValue</ItemString>
			XmlElement elmHang = xmlDoc.CreateElement("HangForce");	//<ItemString>
			elmHang.InnerText = hangForce.ToString();	//<ItemString>
			XmlElement elmSwing = xmlDoc.CreateElement("HangTime");	//<ItemString>
			elmSwing.InnerText = hangTime.ToString();	//<ItemString>
			XmlElement elmSlide = xmlDoc.CreateElement("SlideTime");	//<ItemString>
			elmSlide.InnerText = slideTime.ToString();	//<ItemString>
			XmlElement elmTail = xmlDoc.CreateElement("TailTime");	//<ItemString>
			elmTail.InnerText = tailTime.ToString();	//<ItemString>
			XmlElement elmJump = xmlDoc.CreateElement("JumpForce");		//<ItemString>
			elmJump.InnerText = jumpForce.ToString();		//<ItemString>
			XmlElement elmDouble = xmlDoc.CreateElement("DoubleJumpForce");		//<ItemString>
			elmDouble.InnerText = doubleJumpForce.ToString();		//<ItemString>
			XmlElement elmDive = xmlDoc.CreateElement("DiveSpeed");		//<ItemString>
			elmDive.InnerText = diveSpeed.ToString();		//<ItemString>
			XmlElement elmGravity = xmlDoc.CreateElement("Gravity");		//<ItemString>
			elmGravity.InnerText = gravity.ToString();		//<ItemString>
			
			XmlElement elmRunS = xmlDoc.CreateElement("RunAnimation_speed");		//<ItemString>
			elmRunS.InnerText = runAnimation_speed.ToString();		//<ItemString>
			XmlElement elmRunT = xmlDoc.CreateElement("RunAnimation_time");		//<ItemString>
			elmRunT.InnerText = runAnimation_time.ToString();		//<ItemString>
			XmlElement elmJumpS = xmlDoc.CreateElement("JumpAnimation_speed");		//<ItemString>
			elmJumpS.InnerText = jumpAnimation_speed.ToString();		//<ItemString>
			XmlElement elmJumpT = xmlDoc.CreateElement("JumpAnimation_time");		//<ItemString>
			elmJumpT.InnerText = jumpAnimation_time.ToString();		//<ItemString>
			XmlElement elmSlideT = xmlDoc.CreateElement("SlideAnimation_time");		//<ItemString>
			elmSlideT.InnerText = slideAnimation_time.ToString();		//<ItemString>
			XmlElement elmSlideS = xmlDoc.CreateElement("SlideAnimation_speed");		//<ItemString>
			elmSlideS.InnerText = slideAnimation_speed.ToString();		//<ItemString>
			XmlElement elmDoubleS = xmlDoc.CreateElement("DoubleAnimation_speed");		//<ItemString>
			elmDoubleS.InnerText = doubleAnimation_speed.ToString();		//<ItemString>
			XmlElement elmDoubleT = xmlDoc.CreateElement("DoubleAnimation_time");		//<ItemString>
			elmDoubleT.InnerText = doubleAnimation_time.ToString();		//<ItemString>
			XmlElement elmFallS = xmlDoc.CreateElement("FallAnimation_speed");		//<ItemString>
			elmFallS.InnerText = fallAnimation_speed.ToString();		//<ItemString>
			XmlElement elmFallT = xmlDoc.CreateElement("FallAnimation_time");		//<ItemString>
			elmFallT.InnerText = fallAnimation_time.ToString();		//<ItemString>
			XmlElement elmLandS = xmlDoc.CreateElement("LandAnimation_speed");		//<ItemString>
			elmLandS.InnerText = landAnimation_speed.ToString();		//<ItemString>
			XmlElement elmLandT = xmlDoc.CreateElement("LandAnimation_time");		//<ItemString>
			elmLandT.InnerText = landAnimation_time.ToString();		//<ItemString>
			XmlElement elmLand2S = xmlDoc.CreateElement("Land2Animation_speed");		//<ItemString>
			elmLand2S.InnerText = land2Animation_speed.ToString();		//<ItemString>
			XmlElement elmLand2T = xmlDoc.CreateElement("Land2Animation_time");		//<ItemString>
			elmLand2T.InnerText = land2Animation_time.ToString();		//<ItemString>
			XmlElement elmLand3S = xmlDoc.CreateElement("Land3Animation_speed");		//<ItemString>
			elmLand3S.InnerText = land3Animation_speed.ToString();		//<ItemString>
			XmlElement elmLand3T = xmlDoc.CreateElement("Land3Animation_time");		//<ItemString>
			elmLand3T.InnerText = land3Animation_time.ToString();		//<ItemString>
			XmlElement elmDiveS = xmlDoc.CreateElement("DiveAnimation_speed");		//<ItemString>
			elmDiveS.InnerText = diveAnimation_speed.ToString();		//<ItemString>
			XmlElement elmDiveT = xmlDoc.CreateElement("DiveAnimation_time");		//<ItemString>
			elmDiveT.InnerText = diveAnimation_time.ToString();		//<ItemString>
			XmlElement elmSwordS = xmlDoc.CreateElement("SwordAnimation_speed");	//<ItemString>
			elmSwordS.InnerText = swordAnimation_speed.ToString();	//<ItemString>
			XmlElement elmSwordT = xmlDoc.CreateElement("SwordAnimation_time");		//<ItemString>
			elmSwordT.InnerText = swordAnimation_time.ToString();	//<ItemString>
			XmlElement elmSword2S = xmlDoc.CreateElement("SwordAnimation2_speed");	//<ItemString>
			elmSword2S.InnerText = swordAnimation2_speed.ToString();	//<ItemString>
			XmlElement elmSword2T = xmlDoc.CreateElement("SwordAnimation2_time");		//<ItemString>
			elmSword2T.InnerText = swordAnimation2_time.ToString();	//<ItemString>
			XmlElement elmSword3S = xmlDoc.CreateElement("SwordAnimation3_speed");	//<ItemString>
			elmSword3S.InnerText = swordAnimation3_speed.ToString();	//<ItemString>
			XmlElement elmSword3T = xmlDoc.CreateElement("SwordAnimation3_time");		//<ItemString>
			elmSword3T.InnerText = swordAnimation3_time.ToString();	//<ItemString>
			XmlElement elmStaffS = xmlDoc.CreateElement("StaffAnimation_speed");	//<ItemString>
			elmStaffS.InnerText = staffAnimation_speed.ToString();	//<ItemString>
			XmlElement elmStaffT = xmlDoc.CreateElement("StaffAnimation_time");		//<ItemString>
			elmStaffT.InnerText = staffAnimation_time.ToString();	//<ItemString>
			XmlElement elmStaff2S = xmlDoc.CreateElement("StaffAnimation2_speed");	//<ItemString>
			elmStaff2S.InnerText = staffAnimation2_speed.ToString();	//<ItemString>
			XmlElement elmStaff2T = xmlDoc.CreateElement("StaffAnimation2_time");		//<ItemString>
			elmStaff2T.InnerText = staffAnimation2_time.ToString();	//<ItemString>
			XmlElement elmStaff3S = xmlDoc.CreateElement("StaffAnimation3_speed");	//<ItemString>
			elmStaff3S.InnerText = staffAnimation3_speed.ToString();	//<ItemString>
			XmlElement elmStaff3T = xmlDoc.CreateElement("StaffAnimation3_time");		//<ItemString>
			elmStaff3T.InnerText = staffAnimation3_time.ToString();	//<ItemString>
			XmlElement elmClawS = xmlDoc.CreateElement("ClawAnimation_speed");	//<ItemString>
			elmClawS.InnerText = clawAnimation_speed.ToString();	//<ItemString>
			XmlElement elmClawT = xmlDoc.CreateElement("ClawAnimation_time");		//<ItemString>
			elmClawT.InnerText = clawAnimation_time.ToString();	//<ItemString>
			XmlElement elmClaw2S = xmlDoc.CreateElement("ClawAnimation2_speed");	//<ItemString>
			elmClaw2S.InnerText = clawAnimation2_speed.ToString();	//<ItemString>
			XmlElement elmClaw2T = xmlDoc.CreateElement("ClawAnimation2_time");		//<ItemString>
			elmClaw2T.InnerText = clawAnimation2_time.ToString();	//<ItemString>
			XmlElement elmClaw3S = xmlDoc.CreateElement("ClawAnimation3_speed");	//<ItemString>
			elmClaw3S.InnerText = clawAnimation3_speed.ToString();	//<ItemString>
			XmlElement elmClaw3T = xmlDoc.CreateElement("ClawAnimation3_time");		//<ItemString>
			elmClaw3T.InnerText = clawAnimation3_time.ToString();	//<ItemString>
			XmlElement elmTwinS = xmlDoc.CreateElement("TwinAnimation_speed");	//<ItemString>
			elmTwinS.InnerText = twinAnimation_speed.ToString();	//<ItemString>
			XmlElement elmTwinT = xmlDoc.CreateElement("TwinAnimation_time");		//<ItemString>
			elmTwinT.InnerText = twinAnimation_time.ToString();	//<ItemString>
			XmlElement elmTwin2S = xmlDoc.CreateElement("TwinAnimation2_speed");	//<ItemString>
			elmTwin2S.InnerText = twinAnimation2_speed.ToString();	//<ItemString>
			XmlElement elmTwin2T = xmlDoc.CreateElement("TwinAnimation2_time");		//<ItemString>
			elmTwin2T.InnerText = twinAnimation2_time.ToString();	//<ItemString>
			XmlElement elmTwin3S = xmlDoc.CreateElement("TwinAnimation3_speed");	//<ItemString>
			elmTwin3S.InnerText = twinAnimation3_speed.ToString();	//<ItemString>
			XmlElement elmTwin3T = xmlDoc.CreateElement("TwinAnimation3_time");		//<ItemString>
			elmTwin3T.InnerText = twinAnimation3_time.ToString();	//<ItemString>
			XmlElement elmAttackS = xmlDoc.CreateElement("AttackAnimation_speed");		//<ItemString>
			elmAttackS.InnerText = attackAnimation_speed.ToString();		//<ItemString>
			XmlElement elmAttackT = xmlDoc.CreateElement("AttackAnimation_time");		//<ItemString>
			elmAttackT.InnerText = attackAnimation_time.ToString();		//<ItemString>
			XmlElement elmTailS = xmlDoc.CreateElement("TailAnimation_speed");		//<ItemString>
			elmTailS.InnerText = tailAnimation_speed.ToString();		//<ItemString>
			XmlElement elmTailT = xmlDoc.CreateElement("TailAnimation_time");		//<ItemString>
			elmTailT.InnerText = tailAnimation_time.ToString();		//<ItemString>
			XmlElement elmSheathS = xmlDoc.CreateElement("SheathAnimation_speed");		//<ItemString>
			elmSheathS.InnerText = sheathAnimation_speed.ToString();		//<ItemString>
			XmlElement elmSheathT = xmlDoc.CreateElement("SheathAnimation_time");		//<ItemString>
			elmSheathT.InnerText = sheathAnimation_time.ToString();		//<ItemString>
			XmlElement elmSheath2S = xmlDoc.CreateElement("Sheath2Animation_speed");		//<ItemString>
			elmSheath2S.InnerText = sheath2Animation_speed.ToString();		//<ItemString>
			XmlElement elmSheath2T = xmlDoc.CreateElement("Sheath2Animation_time");		//<ItemString>
			elmSheath2T.InnerText = sheath2Animation_time.ToString();		//<ItemString>
			XmlElement elmSheath3S = xmlDoc.CreateElement("Sheath3Animation_speed");		//<ItemString>
			elmSheath3S.InnerText = sheath3Animation_speed.ToString();		//<ItemString>
			XmlElement elmSheath3T = xmlDoc.CreateElement("Sheath3Animation_time");		//<ItemString>
			elmSheath3T.InnerText = sheath3Animation_time.ToString();		//<ItemString>
			XmlElement elmSheath4S = xmlDoc.CreateElement("Sheath4Animation_speed");		//<ItemString>
			elmSheath4S.InnerText = sheath4Animation_speed.ToString();		//<ItemString>
			XmlElement elmSheath4T = xmlDoc.CreateElement("Sheath4Animation_time");		//<ItemString>
			elmSheath4T.InnerText = sheath4Animation_time.ToString();		//<ItemString>

			
			XmlElement elmScore = xmlDoc.CreateElement("Score");		//<ItemString>
			elmScore.InnerText = Score.ToString();		//<ItemString>
			
			XmlElement elmStam = xmlDoc.CreateElement("Stamina");		//<ItemString>
			elmStam.InnerText = Stamina.ToString();		//<ItemString>
			XmlElement elmLives = xmlDoc.CreateElement("Lives");		//<ItemString>
			// The base MaxLives is written here; LoadXML reads it back and adds armor again.
			elmLives.InnerText = MaxLives.ToString();		//<ItemString>
			XmlElement elmHealth = xmlDoc.CreateElement("Health");		//<ItemString>
			elmHealth.InnerText = Health.ToString();		//<ItemString>

			/*-----------------*/
			elmRoot.AppendChild(elmSpeed);
			// The append order only sets the order in the file; LoadXML matches by name.
			elmRoot.AppendChild(elmHang);
			elmRoot.AppendChild(elmSwing);
			elmRoot.AppendChild(elmSlide);
			elmRoot.AppendChild(elmTail);
			elmRoot.AppendChild(elmJump);
			elmRoot.AppendChild(elmDouble);
			elmRoot.AppendChild(elmDive);
			elmRoot.AppendChild(elmGravity);
			
			elmRoot.AppendChild(elmRunS);
			elmRoot.AppendChild(elmRunT);
			elmRoot.AppendChild(elmJumpS);
			elmRoot.AppendChild(elmJumpT);
			elmRoot.AppendChild(elmSlideT);
			elmRoot.AppendChild(elmSlideS);
			elmRoot.AppendChild(elmDoubleS);
			elmRoot.AppendChild(elmDoubleT);
			elmRoot.AppendChild(elmFallS);
			elmRoot.AppendChild(elmFallT);
			elmRoot.AppendChild(elmLandS);
			elmRoot.AppendChild(elmLandT);
			elmRoot.AppendChild(elmLand2S);
			elmRoot.AppendChild(elmLand2T);
			elmRoot.AppendChild(elmLand3S);
			elmRoot.AppendChild(elmLand3T);
			elmRoot.AppendChild(elmDiveS);
			elmRoot.AppendChild(elmDiveT);
			elmRoot.AppendChild(elmSwordS);
			elmRoot.AppendChild(elmSwordT);
			elmRoot.AppendChild(elmSword2S);
			elmRoot.AppendChild(elmSword2T);
			elmRoot.AppendChild(elmSword3S);
			elmRoot.AppendChild(elmSword3T);
			elmRoot.AppendChild(elmStaffS);
			elmRoot.AppendChild(elmStaffT);
			elmRoot.AppendChild(elmStaff2S);
			elmRoot.AppendChild(elmStaff2T);
			elmRoot.AppendChild(elmStaff3S);
			elmRoot.AppendChild(elmStaff3T);
			elmRoot.AppendChild(elmClawS);
			elmRoot.AppendChild(elmClawT);
			elmRoot.AppendChild(elmClaw2S);
			elmRoot.AppendChild(elmClaw2T);
			elmRoot.AppendChild(elmClaw3S);
			elmRoot.AppendChild(elmClaw3T);
			elmRoot.AppendChild(elmTwinS);
			elmRoot.AppendChild(elmTwinT);
			elmRoot.AppendChild(elmTwin2S);
			elmRoot.AppendChild(elmTwin2T);
			elmRoot.AppendChild(elmTwin3S);
			elmRoot.AppendChild(elmTwin3T);
			elmRoot.AppendChild(elmAttackS);
			elmRoot.AppendChild(elmAttackT);
			elmRoot.AppendChild(elmTailS);
			elmRoot.AppendChild(elmTailT);
			elmRoot.AppendChild(elmSheathS);
			elmRoot.AppendChild(elmSheathT);
			elmRoot.AppendChild(elmSheath2S);
			elmRoot.AppendChild(elmSheath2T);
			elmRoot.AppendChild(elmSheath3S);
			elmRoot.AppendChild(elmSheath3T);
			elmRoot.AppendChild(elmSheath4S);
			elmRoot.AppendChild(elmSheath4T);
			elmRoot.AppendChild(elmScore);
			elmRoot.AppendChild(elmStam);
			elmRoot.AppendChild(elmLives);
			elmRoot.AppendChild(elmHealth);
			// The empty Character element is appended last; LoadXML has no case for that tag, so
			// loading ignores it.
			elmRoot.AppendChild(elmNew);
			
			// Overwrites the file in place.
			xmlDoc.Save(filePath);//add the node 


		}
	}
	
	
	
	
	/*********************************************************/
	/* Bool Functions for checking forms of movement on slope*/
	/*********************************************************/
	
	public bool IsSliding()
	{
		// Reports the slide flag that SlideTimer holds and other actions clear.
		if(sliding)
			return true;
		else
			return false;
	}
	/// <summary>
	/// True only while the land-roll animation plays, not during the dive itself. OnCollisionEnter
	/// uses it to spare the character from enemies while it rolls.
	/// </summary>
	public bool IsDiving()
	{
		return animation.IsPlaying("J_LandRoll1");
	}
}
