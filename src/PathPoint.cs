using UnityEngine;

/// <summary>
/// A node of a path, placed in the scene. Obstacle keeps the nodes before and after it; nothing reads
/// members of its own.
/// </summary>
public class PathPoint : MonoBehaviour {
}
