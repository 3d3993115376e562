/*
 * A rat enemy whose behaviour depends on its tag: EnemyMove rats run and jump obstacles in Move,
 * while EnemyStand and EnemyObstacle rats stand in Update, face the player and charge when within
 * atkVal. Start needs Player and Settings objects to exist, sets up the animation states, builds
 * four health objects and randomly picks jumpingAttack. Collisions with the player lose health or
 * get the rat tail-whipped, and dead is set either by a Death collision after a hit or by the
 * delayDeath timer. Die reports the kill once, spawns a death effect with sound and destroys the
 * rat.
 */
using UnityEngine;

public class RatEnemy : EnemyClass {

    AnimationState attackState;
    AnimationState shootState;
    AnimationState shootState2;
    AnimationState idleState;
    AnimationState idle2State;

    void Start() {
        playerOne = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>();
        levelSettings = GameObject.FindGameObjectWithTag("Settings").GetComponent<Settings>();

        runState = animation["J_RatRun1"];
        runState.speed = 1.0f;
        // Each state starts one second into its clip rather than at the beginning.
        runState.time = 1f;
        runState.wrapMode = WrapMode.Loop;
        runState.blendMode = AnimationBlendMode.Blend;

        attackState = animation["J_RatChargeAttack"];
        attackState.speed = 1.0f;
        attackState.time = 1f;
        attackState.wrapMode = WrapMode.Once;
        attackState.blendMode = AnimationBlendMode.Blend;

        // The shoot clips are optional; when a clip is absent its state field stays null.
        if (animation["J_RatShoot"] != null) {
            shootState = animation["J_RatShoot"];
            shootState.speed = 1.0f;
            shootState.time = 1f;
            shootState.wrapMode = WrapMode.Once;
            shootState.blendMode = AnimationBlendMode.Blend;
        }

        if (animation["J_RatShootAttack1"] != null) {
            shootState2 = animation["J_RatShootAttack1"];
            shootState2.speed = 1.0f;
            shootState2.time = 1f;
            shootState2.wrapMode = WrapMode.Once;
            shootState2.blendMode = AnimationBlendMode.Blend;
        }

        idleState = animation["J_RatIdle1"];
        idleState.speed = 1.0f;
        idleState.time = 1f;
        idleState.wrapMode = WrapMode.Once;
        idleState.blendMode = AnimationBlendMode.Blend;

        // This looks up J_RatIdle1 again, so idleState and idle2State refer to one AnimationState.
        idle2State = animation["J_RatIdle1"];
        idle2State.speed = 1.0f;
        idle2State.time = 1f;
        idle2State.wrapMode = WrapMode.Once;
        idle2State.blendMode = AnimationBlendMode.Blend;

        // The four health objects form a 2 by 2 grid above the rat, at heights 0.8 and 1.1 and at
        // z offsets of +0.15 and -0.15.
        myHealthObjects = new GameObject[4];

        myHealthObjects[0] = Instantiate(healthObject) as GameObject;
        myHealthObjects[1] = Instantiate(healthObject) as GameObject;
        myHealthObjects[2] = Instantiate(healthObject) as GameObject;
        myHealthObjects[3] = Instantiate(healthObject) as GameObject;


        for (int i = 0; i < myHealthObjects.Length; i++) {
            // Parenting makes the localPosition values below relative to the rat, so the grid
            // follows it.
            myHealthObjects[i].transform.parent = this.transform;
        }

        myHealthObjects[0].transform.localPosition = new Vector3(0f, 0.8f, 0.15f);
        myHealthObjects[1].transform.localPosition = new Vector3(0f, 0.8f, -0.15f);
        myHealthObjects[2].transform.localPosition = new Vector3(0f, 1.1f, 0.15f);
        myHealthObjects[3].transform.localPosition = new Vector3(0f, 1.1f, -0.15f);

        UpdateHealthBar();
        // About half of the rats set jumpingAttack; the rest keep its prior value.
        if (Random.value < 0.5f) {
            jumpingAttack = true;
        }
    }

    public override void OnCollisionEnter(Collision collision) {
        // Falling onto a Death object only kills a rat that has already been hit and is not a
        // running EnemyMove rat.
        if (collision.gameObject.tag == "Death" && this.tag != "EnemyMove" && wasHit) {
            dead = true;
        }

        if (collision.gameObject.tag == "Player") {
            // The two checks are independent, so a player who is both attacking and defending
            // causes both LoseHealth and GetTailWhiped.
            if (collision.gameObject.GetComponent<CharacterClass>().isAttacking || collision.gameObject.GetComponent<CharacterClass>().IsSliding() || collision.gameObject.GetComponent<CharacterClass>().IsDiving()) {
                LoseHealth(collision.transform.position);
            }
            if (collision.gameObject.GetComponent<CharacterClass>().isDefending) {
                GetTailWhiped(collision.transform.position);
            }
        }
    }

    public override void Attack() {
        // The IsPlaying guard keeps the charge clip and its sounds from restarting on every call
        // while it runs; running rats never charge.
        if (!gameObject.animation.IsPlaying("J_RatChargeAttack") && this.tag != "EnemyMove") {
            gameObject.animation.Play("J_RatChargeAttack");
            PlayAttackSounds();
        }
    }

    public override void SpecialAttack() {
        // Unlike Attack, this has no tag check.
        if (!gameObject.animation.IsPlaying("J_RatShootAttack1")) {
            gameObject.animation.Play("J_RatShootAttack1");
        }
    }

    public override void Move() {
        if (this.tag == "EnemyMove") {

            // The speed is rolled again on every Move call, so a runner's pace varies from frame
            // to frame.
            enemySpeed = Random.Range(enemyMin, enemyMax);

            velocity = gameObject.rigidbody.velocity.y;

            // The ray goes 3 units along the diagonal between forward and up, 45 degrees above the
            // rat's facing, so obstacles are spotted before contact.
            Vector3 forward = transform.TransformDirection(Vector3.forward + Vector3.up);
            RaycastHit raycastHit;
            if (Physics.Raycast(transform.position, forward, out raycastHit, 3f)) {
                if (raycastHit.transform.tag == "Obstacle" || raycastHit.transform.tag == "Death") {
                    Vector3 tempPos = new Vector3(this.transform.position.x, this.transform.position.y, this.transform.position.z);
                    ParticleSystem tempParticle1 = Instantiate(particles[(int)particle.jump1], tempPos, particles[(int)particle.jump1].transform.rotation) as ParticleSystem;
                    ParticleSystem tempParticle2 = Instantiate(particles[(int)particle.jump2], tempPos, particles[(int)particle.jump2].transform.rotation) as ParticleSystem;
                    tempParticle1.Play();
                    tempParticle2.Play();
                    Destroy(tempParticle1.gameObject, .8f);
                    Destroy(tempParticle2.gameObject, .8f);
                    // Playing the idle clip during the jump makes the run branch below skip, and
                    // removes the run dust, until that clip ends.
                    gameObject.animation.Play("J_RatIdle1");
                    gameObject.rigidbody.AddRelativeForce(gameObject.transform.up * 10, ForceMode.Impulse);
                    PlayJumpSound();
                }
            }

            // The run clip and its dust play only while neither the jump (idle) clip nor the
            // charge clip is playing; otherwise the dust is destroyed and created again later.
            if (!animation.IsPlaying("J_RatIdle1") && !animation.IsPlaying("J_RatChargeAttack")) {
                gameObject.animation.Play("J_RatRun1");

                // One dust system is kept and moved onto the run template each frame
                // instead of being re-spawned.
                if (running == null) {
                    running = Instantiate(particles[(int)particle.run], particles[(int)particle.run].transform.position, particles[(int)particle.run].transform.rotation) as ParticleSystem;
                    running.Play();
                } else {
                    running.gameObject.transform.position = particles[(int)particle.run].transform.position;
                    running.gameObject.transform.rotation = particles[(int)particle.run].transform.rotation;
                }
            } else if (running != null) {
                Destroy(running.gameObject);
            }

            if (!dead) {
                // enemyPosition advances by speed times frame time, for example 4 × 0.02 = 0.08
                // per frame.
                enemyPosition += Time.deltaTime * enemySpeed;
            } else {
                Die();
            }

            // x and z are pinned to enemyfloorPosition, and only y is left to physics, which keeps
            // the jump's vertical motion.
            transform.position = new Vector3(enemyfloorPosition.x, this.rigidbody.transform.position.y, enemyfloorPosition.z);

            PlayMovementSound();
        }
    }

    void Update() {
        // Being back above deathHeight clears dead before the timer check below can set it again.
        if (this.transform.position.y > deathHeight) {
            dead = false;
        }

        // A delayDeath of 0 means no pending death; set to 10.0, for example, the rat is marked
        // dead on the first frame after 10.45.
        if ((delayDeath != 0f) && (Time.time - delayDeath > 0.45f)) {
            dead = true;
        }

        // The player is looked up again whenever the reference is lost.
        if (playerOne == null) {
            playerOne = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterClass>();
        }

        // The pause check comes after the death and player updates, so those still run while
        // paused.
        if (isPaused) {
            return;
        }

        PlayIdleSounds();

        float dist = Vector3.Distance(transform.position, playerOne.transform.position);

        // Standing rats handle dead here; EnemyMove rats handle it in Move.
        if (this.tag == "EnemyStand" || this.tag == "EnemyObstacle") {
            if (dist <= atkVal) {
                Attack();
            } else {
                gameObject.animation.Play("J_RatIdle1");
            }
            if (dead) {
                Die();
            }

            this.transform.LookAt(playerOne.transform.position);
            // Zeroing x and z of the rotation keeps the rat upright, so it turns only about the
            // vertical axis.
            this.transform.eulerAngles = new Vector3(0, this.transform.eulerAngles.y, 0);
        }
    }

    void Die() {
        // The flag makes sure each EnemyKillCount object gets NewKill(enemyLevel) only once, even
        // if Die runs again before the destroy takes effect.
        if (!addedToKillList) {
            addedToKillList = true;
            GameObject[] killCounter = GameObject.FindGameObjectsWithTag("EnemyKillCount");
            foreach (GameObject kill in killCounter) {
                kill.GetComponent<EnemiesKilled>().NewKill(enemyLevel);
            }
        }
        Vector3 tempPos = new Vector3(transform.position.x, transform.position.y + 0.5f, transform.position.z);
        ParticleSystem tempParticle = Instantiate(particles[(int)particle.death], tempPos, Quaternion.identity) as ParticleSystem;
        if (enemyDeathSound != null) {
            // The death sound is put on the effect so it outlives the rat, and it is muted when
            // the level settings turn sounds off.
            tempParticle.gameObject.AddComponent<AudioSource>();
            tempParticle.gameObject.audio.clip = enemyDeathSound;
            tempParticle.gameObject.audio.Play();
            if (!levelSettings.soundsPlay) {
                tempParticle.audio.mute = true;
            }
            tempParticle.Play();
        }
        tempParticle.Play();
        // The death effect cleans itself up after 2 seconds.
        Destroy(tempParticle.gameObject, 2f);
        levelSettings.enemiesKilled += 1;
        Destroy(gameObject);

        // The run dust is not a child of the rat, so it has to be destroyed on its own.
        if (running != null) {
            Destroy(running.gameObject);
        }
    }
}
