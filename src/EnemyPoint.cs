/*
 * Draws an editor-only wire sphere of radius 0.25 at the point, coloured by its tag (Pig, Rat,
 * Chameleon or Bird); a point with any other tag draws nothing.
 */
using UnityEngine;

public class EnemyPoint : MonoBehaviour {
  
    void OnDrawGizmos() {
        if (tag == "Pig") {
            Gizmos.color = Color.magenta;
            Gizmos.DrawWireSphere(transform.position, 0.25f);
        }
        if (tag == "Rat") {
            // A 0.5 blend of blue (0,0,1) and white (1,1,1) gives a light blue (0.5,0.5,1).
            Gizmos.color = Color.Lerp(Color.blue, Color.white, 0.5f);
            Gizmos.DrawWireSphere(transform.position, 0.25f);
        }
        if (tag == "Chameleon") {
            Gizmos.color = Color.green;
            Gizmos.DrawWireSphere(transform.position, 0.25f);
        }
        if (tag == "Bird") {
            // A 0.5 blend of red (1,0,0) and yellow (1,1,0) gives orange (1,0.5,0).
            Gizmos.color = Color.Lerp(Color.red, Color.yellow, 0.5f);
            Gizmos.DrawWireSphere(transform.position, 0.25f);
        }
    }
}
