/*
 * Turns the bar toward the main camera each frame, then tilts it 90 degrees about its x axis.
 */
using UnityEngine;

public class EnemyHealthBar : MonoBehaviour {

    void Start() { 
   
    }
	
    void Update() {

        if(Camera.main == null) {
            return;
        }
        transform.LookAt(Camera.main.transform);
        transform.Rotate(90, 0, 0);
 
    }
}
