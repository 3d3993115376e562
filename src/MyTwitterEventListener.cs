/*
 * An empty MonoBehaviour with no behaviour of its own.
 */
using UnityEngine;
using Prime31;


public class MyTwitterEventListener : MonoBehaviour
{	
}
