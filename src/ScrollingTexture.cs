/*
 * Every 0.05 s sets the main texture's vertical offset to time × scrollSpeed; after 10 s at 0.1
 * that is 1.0.
 */
using UnityEngine;

public class ScrollingTexture : MonoBehaviour {

	public float scrollSpeed = 0.1f;
	// Use this for initialization
	void Start () {
		InvokeRepeating("OffsetTexture", 0.0f, 0.05f);
	}
	void OffsetTexture(){
		float y = Time.time * scrollSpeed;
		renderer.material.SetTextureOffset("_MainTex", new Vector2(0, y));
	}
}
