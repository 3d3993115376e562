/*
 * At start, stops this particle system emitting when the database reports low quality.
 */
using UnityEngine;

public class LowQualityParticle : MonoBehaviour {

	// Use this for initialization
	void Start () {
        if (GameObject.Find("DatabaseAccess").GetComponent<DatabaseUsage>().IsLowQuality())
            gameObject.GetComponent<ParticleSystem>().enableEmission = false;
	}
}
