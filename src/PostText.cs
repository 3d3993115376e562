using UnityEngine;

/// <summary>
/// Holds no logic of its own.
/// </summary>
public class PostText : MonoBehaviour
{
	//  Handles the object when in a post game setup for pass and fail.
}
