/*
 * Swaps this object's renderer material for the one the caller passes in.
 */
using UnityEngine;

public class DescriptionScreen : MonoBehaviour {

	public void SetDesc(Material desc) {
		renderer.material = desc;
	}

}
