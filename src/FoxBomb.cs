/*
 * A bomb that damages the player on contact unless the player is attacking or defending. A
 * defending player flips willDamageBoss, after which Update flies the bomb toward the BossEnemy
 * and the next boss collision deals 5 damage. Both hit paths spawn fire and smoke, optionally play
 * the explosion sound, and destroy the bomb. The hit flag stops a second collision from being
 * handled, and an unused bomb removes itself after 30 seconds.
 */
using UnityEngine;

public class FoxBomb : MonoBehaviour {

    public GameObject fireParticle;
    public GameObject smokeParticle;

    public AudioClip explosion;

    GameObject boss;
    bool willDamageBoss;
    bool hit;

    float startTime;
    Vector3 startPos;

    void Start() {
        boss = GameObject.FindGameObjectWithTag("BossEnemy");
        Destroy(gameObject, 30f);
    }

    void Update() {
        if (willDamageBoss) {
            // Slerp clamps its factor to 1, so the bomb reaches 1.5 units above the boss one
            // second after the deflection (halfway at 0.5 s) and then keeps tracking it.
            transform.position = Vector3.Slerp(startPos, boss.transform.position + Vector3.up * 1.5f, Time.time - startTime);
        }
    }

    void OnCollisionEnter(Collision collision) {
        if (hit) {
            return;
        }
        if (collision.gameObject.tag == "Player") {
            // A player who is attacking but not defending falls into the else branch and is
            // neither hurt nor redirects the bomb.
            if (!collision.gameObject.GetComponent<CharacterClass>().isAttacking && !collision.gameObject.GetComponent<CharacterClass>().isDefending) {
                if (!willDamageBoss) {
                    GameObject tempFire = Instantiate(fireParticle, transform.position, Quaternion.identity) as GameObject;
                    GameObject tempSmoke = Instantiate(smokeParticle, transform.position, Quaternion.identity) as GameObject;
                    renderer.enabled = false;
                    collision.gameObject.GetComponent<CharacterClass>().TakeHit();
                    if (explosion != null && GameObject.Find("Settings").GetComponent<Settings>().soundsPlay) {                        
                        // The sound goes on the fire object so it keeps playing after the bomb is
                        // destroyed, and ends with that object after 3 seconds.
                        tempFire.AddComponent<AudioSource>();
                        tempFire.audio.clip = explosion;
                        tempFire.audio.Play();
                    }
                    Destroy(tempFire, 3f);
                    Destroy(tempSmoke, 3f);
                    Destroy(gameObject);
                    hit = true;
                }
            } else {
                if(collision.gameObject.GetComponent<CharacterClass>().isDefending) {
                    // Only a defending player turns the bomb; startTime and startPos anchor the
                    // flight in Update.
                    willDamageBoss = true;
                    startTime = Time.time;
                    startPos = transform.position;
                }
            }
        }
        // A bomb that has just damaged the player still has willDamageBoss false, so this branch
        // is skipped in the same call.
        if (collision.gameObject.tag == "BossEnemy" && willDamageBoss) {
            GameObject tempFire = Instantiate(fireParticle, transform.position, Quaternion.identity) as GameObject;
            GameObject tempSmoke = Instantiate(smokeParticle, transform.position, Quaternion.identity) as GameObject;
            renderer.enabled = false;
            collision.gameObject.GetComponent<FoxBoss>().TakeHit(5);
            if (explosion != null && GameObject.Find("Settings").GetComponent<Settings>().soundsPlay) {
                tempFire.AddComponent<AudioSource>();
                tempFire.audio.clip = explosion;
                tempFire.audio.Play();
            }
            Destroy(tempFire, 3f);
            Destroy(tempSmoke, 3f);
            Destroy(gameObject);
            hit = true;
        }
    }
}
