/*
 * Eases the main camera's CustomCamera toward this trigger's offset, distance and height values
 * once the player enters it. OnTriggerEnter, for a collider tagged "Player", records how far each
 * camera value is from its target, turns this trigger on and switches off every other object
 * tagged "CameraTrigger". While on, Update moves each value toward its target by at most
 * rateOfChange per second. working stays true after all three differences reach zero, until
 * another trigger deactivates it. Start must have found the camera before any player enters.
 */
using UnityEngine;

public class CameraTrigger : MonoBehaviour {

    private CustomCamera camera;
    public float offset;
    public float distance;
    public float height;
    public float rateOfChange;
    public bool working = false;

    /// <summary>
    /// Signed amount still to apply to each camera value; a positive value means that camera value
    /// must grow.
    /// </summary>
    private float offsetDiff;
    private float distanceDiff;
    private float heightDiff;

	// Use this for initialization
	void Start () {
        camera = Camera.main.GetComponent<CustomCamera>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (!working)
        {
            return;
        }

        float r = 0;

        if (offsetDiff < 0)
        {
            // Example: rateOfChange 2, deltaTime 0.1 and offsetDiff -0.15 give r = -0.2, which is
            // below -0.15. So r becomes -0.15 and the difference is zeroed, landing exactly on the
            // target instead of overshooting it.
            r = - rateOfChange * Time.deltaTime;
            if (r < offsetDiff)
            {
                r = offsetDiff;
                offsetDiff = 0;
            }
            else
            {
                // r is negative here, so subtracting it moves offsetDiff up toward zero.
                offsetDiff -= r;
            }

            camera.offset += r;
        }
        else if (offsetDiff > 0)
        {
            r = rateOfChange * Time.deltaTime;
            if (r > offsetDiff)
            {
                r = offsetDiff;
                offsetDiff = 0;
            }
            else
            {
                offsetDiff -= r;
            }

            camera.offset += r;
        }

        if (distanceDiff < 0)
        {
            r = -rateOfChange * Time.deltaTime;
            if (r < distanceDiff)
            {
                r = distanceDiff;
                distanceDiff = 0;
            }
            else
            {
                distanceDiff -= r;
            }

            camera.distance += r;
        }
        else if (distanceDiff > 0)
        {
            r = rateOfChange * Time.deltaTime;
            if (r > distanceDiff)
            {
                r = distanceDiff;
                distanceDiff = 0;
            }
            else
            {
                distanceDiff -= r;
            }

            camera.distance += r;
        }

        if (heightDiff < 0)
        {
            r = -rateOfChange * Time.deltaTime;
            if (r < heightDiff)
            {
                r = heightDiff;
                heightDiff = 0;
            }
            else
            {
                heightDiff -= r;
            }

            camera.height += r;
        }
        else if (heightDiff > 0)
        {
            r = rateOfChange * Time.deltaTime;
            if (r > heightDiff)
            {
                r = heightDiff;
                heightDiff = 0;
            }
            else
            {
                heightDiff -= r;
            }

            camera.height += r;
        }
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            // The differences are taken once, here. Changing offset, distance or height on this
            // component later does not affect a move already under way.
            offsetDiff = offset - camera.offset;
            distanceDiff = distance - camera.distance;
            heightDiff = height - camera.height;

            working = true;

            // Stopping the other triggers keeps two of them from pushing the same camera values at
            // once. Every object with this tag needs a CameraTrigger component.
            foreach(GameObject obj in GameObject.FindGameObjectsWithTag("CameraTrigger"))
            {
                if(obj == gameObject)
                {
                    continue;
                }

                obj.GetComponent<CameraTrigger>().Deactivate();
            }
        }
    }

    public void Deactivate()
    {
        working = false;
    }
}
