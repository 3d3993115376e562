using UnityEngine;

public class RotatingScript : MonoBehaviour {
	private GameObject objectToRotate;
	public bool x = false; // the x Axis Flag
	public bool y = true; // the y Axis Flag
	public bool z = false; // the z Axis Flag
	
	public float rotationSpeed = 0.001f; // the rotation Speed
	private Vector3 rotationVector; // the rotation axis
	
	void Start () {
		objectToRotate = gameObject;
		
		// Setting up the RotationVector according to what Axis the user have chosen
		if(this.x)this.rotationVector=new Vector3(1,0,0); // x-Axis
		// Later flags override earlier ones: z wins over y, y over x. With none set the vector
		// stays zero.
		if(this.y)rotationVector=new Vector3(0,1,0); // y-Axis
		if(this.z)rotationVector=new Vector3(0,0,1); // z-Axis
	}
	
	
	/// <summary>
	/// rotationSpeed is applied once per frame without deltaTime scaling.
	/// </summary>
	void Update () {
		// rotate the Object around the chosen local axis by "rotationSpeed"
		objectToRotate.transform.RotateAroundLocal(rotationVector,
                                                rotationSpeed);
	}
}
