/*
 * Moves the score down one unit per second along its own y axis and destroys it 1.5 seconds after
 * Start.
 */
using UnityEngine;

public class FloatingScore : MonoBehaviour {    
    float startTime;

    void Start() {
        startTime = Time.time;
    }

    void Update() {
        transform.Translate(0, -Time.deltaTime * 1, 0);       

        if (Time.time - startTime > 1.5f) {
            Destroy(gameObject);
        }
    }
}
