using UnityEngine;
/// <summary>
/// Bomb controller: it can drop in place, arc toward a target, or be deflected back at the boss.
/// </summary>
public class Projectile : MonoBehaviour {

	//Projectile controller, used for dropping and shooting projectiles
	public bool simple=true; //this is to align simple target
	public float speed = 1; 
	public GameObject model; //model of the projectile
	public float angle = 1; //angle of the bullet axis
	public GameObject boss; //boss object
    public GameObject boss2; //boss object
    public FoxBoss bossOne;
    public FoxBoss bossTwo;
    private bool firstBoss = true;
	public ParticleSystem fire; //particle system for fire
	public ParticleSystem smoke; //particle system for smoke
	public Vector3 position; //projectile position
	public bool inUse; //is projectile in use
	public bool collision;//did the projectile collide?
	public bool placement;			  //did it belong in this room
	protected float timer;//this is a timer to see how long until it blows up
	protected bool bombhit; //flag for if bomb has hit
	protected float bombtimer = 0;//timer for how long the explosion has been running
	public float bombUp=50; //the bomb jump forcet
	protected bool grounded; //has it touc the ground
	private bool deflection;//is it deflecting
	public Transform targetVector; //target used when deflected
	private Vector3 targeted;  //target position when fired

	
	//A function to let the projectile drop straight down
	public void Drop(Vector3 pos,bool gun, bool sim){ //is this the gun, does it have a set location
        // inUse comes from the gun argument; the motion in Update only runs when it is set.
        inUse = gun; //get the gun
		simple = sim; //let the tag know its simple
		position = pos; //set the position
		placement = true; //do correct placement
		fire.Pause();//pause the fire and smoke
		smoke.Pause();
	}

	//flag for deflecting
	public void Deflection()
	{
		// Clearing grounded lets a deflected bomb leave the ground; while deflected, ground hits
		// no longer stop it.
		grounded = false;
		deflection = true;
		// A deflection launches the bomb 3.5 times harder than a normal fire.
		this.transform.rigidbody.AddForce(0,bombUp*3.5f ,0 ); //makes it fly up into the air
	}
	//A function to let the projectile be fired, use to fire all simple projectiles
	public void Fire(Vector3 target, bool gun,bool sim){  //takes a target area is this the gun is it simple (as in not parabola)
		angle = 1;

		inUse = gun; 
		simple = sim;//simple instances don't need parabola
		targeted = target;//target coordinates

		this.transform.rigidbody.AddForce(0,bombUp,0 ); //make it fly up in the air
	}

    //sets up the collision
	public void Collide(){ //did they collide?
		collision = true; 
	}
	private void Update () {//runs every refresh
		timer += Time.deltaTime; //the timer counts up
		// Once either boss reports firstBoss false, this bomb stays in second-boss mode for the
		// rest of its life.
		if (bossOne.firstBoss == false || bossTwo.firstBoss == false) {
			firstBoss = false;
		}
		if (bombhit) { //once it hits
			bombtimer += Time.deltaTime;//start the blowing up timer
			Explosion();//start the eplosion process
		}
		if (this.gameObject.tag == "Destroyed") {  //when the object is destroyed
			this.rigidbody.velocity = Vector3.zero; //set all the motion to 0
			this.rigidbody.freezeRotation = true; //stop the rotation
		}
		// placement is cleared after the first frame so physics can move the bomb afterward.
		if (placement && inUse && simple) {  //simple falling object
            this.gameObject.transform.position = position; //set the position of the object
			placement = false;//make the trigger flase so as to not interfere with the bullet physics
		}
		//A function to run things with parabola
		if (inUse && !simple && !deflection) {
			// Lerp by deltaTime*speed covers a fixed fraction of the remaining distance each
			// frame, so the bomb slows as it nears the target.
			transform.position = Vector3.Lerp(transform.position,targeted,Time.deltaTime*speed); //Change the position
		}

		//A function for deflecting the bullets
		if (inUse && !simple && deflection) { //when we deflect the bullet
            // In the first boss fight targetVector is used as set in the scene; later the aim is
            // two units above the boss.
            if (!firstBoss)
            {
                targetVector.position = new Vector3(
                    boss.transform.position.x,
                    boss.transform.position.y + 2,
                    boss.transform.position.z); //set the new target
            }
			transform.position = Vector3.Lerp(transform.position,targetVector.position,Time.deltaTime*speed);
				
		}
		
		// Bombs not named DropBomb or ThrowBomb go off at 2 s and are destroyed at 3 s regardless
		// of hits.
		if (timer >= 2 && ((this.gameObject).name != "DropBomb")&&((this.gameObject).name !="ThrowBomb")) { //start the explosion process at 2 seconds if it isnt thrown or dropped
			Explosion ();
		}
		if (timer >= 3 && ((this.gameObject).name !="ThrowBomb") && ((this.gameObject).name != "DropBomb")) {//destroy object at 3 seconds
			DestroyBomb ();
		}
		// The explosion lasts 1 s after a hit, or 2 s for ThrowBomb, then the bomb is destroyed.
		float bombstay = 1;//timer for how long it lasts
		if (name == "ThrowBomb") { //throw bomb needs more time
			bombstay = 2;
		}
		if (bombtimer > bombstay) { //kill the thrown bomb
			DestroyBomb();
		}
	}
	//start the explosion timer
	private void Explosion(){
		fire.Play ();
		smoke.Play ();
	}
	//destroy the bomb
	private void DestroyBomb(){
		fire.Stop ();
		smoke.Stop ();
		Destroy (this.gameObject);
	}
	//lets the bomb know it hit something
	private void OnCollisionEnter(Collision collision){
		if (collision.gameObject.tag == "Player") { //what if it hits the player
			// An attacking player only cancels the blast; a defending player sends the bomb back.
			if (!collision.gameObject.GetComponent<CharacterClass>().isAttacking &&
			    !collision.gameObject.GetComponent<CharacterClass>().isDefending) {  //and it is not deflecting, or attacking
				bombhit = true; //start the explosion
				this.gameObject.tag = "Destroyed";
			}
			if (collision.gameObject.GetComponent<CharacterClass>().isDefending)
			{
				// The retag to PlayerProjectile is what lets the boss branch below count the hit.
				this.gameObject.tag = "PlayerProjectile";
				this.Deflection();
			}
		}
		if (collision.gameObject.tag == "Death") {
		}
		if (collision.gameObject.tag == "BossEnemy" && this.gameObject.tag == "PlayerProjectile") { //if it hits a boss
			bombhit = true; //boom
            (firstBoss ? bossOne : bossTwo).TakeHit(1);
			// Disabling the collider stops one bomb from hitting the boss more than once.
			this.collider.enabled = false;
			this.gameObject.tag = "Destroyed";
		}
		if (collision.gameObject.tag == "Obstacle") { //if it hits an obstacle
			this.rigidbody.velocity = Vector3.zero; //Stop it from moving
			this.rigidbody.freezeRotation = true; //stop it from rotating
		}
		if (collision.gameObject.tag == "Ground" && !grounded && !deflection) { //if they hit the ground
			grounded = true;//let the projecitle know it is on the Ground
			this.rigidbody.velocity = Vector3.zero;//stop it from moving more
			this.rigidbody.freezeRotation = true;//stop it from rotating

		}
		if (collision.gameObject.tag == "Projectile") {
		}
	}
}
