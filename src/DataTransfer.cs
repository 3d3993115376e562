/*
 * Holds one editable string, stashNextButtonName, which defaults to Home.
 */
using UnityEngine;

public class DataTransfer : MonoBehaviour {
	public string stashNextButtonName = "Home";
}
