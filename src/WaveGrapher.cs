/*
 * Builds a resolution × resolution grid of particles spaced 0.1 apart. Each frame it shifts every
 * particle +0.025 along X, sets its height from a sine of X, and pushes the whole array to the
 * particle system.
 */
using UnityEngine;

public class WaveGrapher : MonoBehaviour {
	public int resolution = 100;
	private int currentResolution;
	private ParticleSystem.Particle[] points;
	
	// Use this for initialization
	void Start () {
		CreatePoints();
	}
	
	private void CreatePoints()
	{
		// The grid is never smaller than 2 × 2.
		if (resolution < 2) 
		{
			resolution = 2;
		}
		currentResolution = resolution;
		points = new ParticleSystem.Particle[resolution * resolution];
		float increment = 0.1f;
		int i = 0;
		for (int x = 0; x < resolution; x++) 
		{
			for (int z = 0; z < resolution; z++) 
			{
				Vector3 p = new Vector3(x * increment, 0, z * increment);
				points[i].position = p;
				// Blue rises with z. At resolution 100 the far row has z = 9.9, which gives full
				// blue.
				points[i].color = new Color(0.0f, 0.0f, p.z);
				points[i++].size = 1f;
			}
		}
	}
	
	static float Sine (float x) 
	{
		// Heights range from -0.2 to 1.2, and one wave repeats every 1/0.3 ≈ 3.33 units of x.
		return 0.5f + 0.7f * Mathf.Sin(0.6f * Mathf.PI * x);
	}
	
	void Update () 
	{
		// A change to resolution in the inspector rebuilds the grid, and the shifted positions
		// start over.
		if (currentResolution != resolution) 
		{
			CreatePoints();
		}
		
		for (int i = 0; i < points.Length; i++) 
		{
			Vector3 p = points[i].position;
			p = new Vector3(p.x + 0.025f, 
				p.y, p.z);
			p.y = Sine(p.x);
			points[i].position = p;
			Color c = points[i].color;
			points[i].color = c;
		}
		particleSystem.SetParticles(points, points.Length);
	}
}
