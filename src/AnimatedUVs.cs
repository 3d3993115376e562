using UnityEngine;

public class AnimatedUVs : MonoBehaviour {
	
	public int materialIndex = 0;
	public Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f );
	public string textureName = "_MainTex";
	
	Vector2 uvOffset = Vector2.zero;

	void LateUpdate() 
	{
		// Rate is in texture widths per second; (1,0) moves x one full tile each second.
		uvOffset += ( uvAnimationRate * Time.deltaTime );
		if(uvOffset.x > 1.0f) uvOffset.x--; // keeps the uv offset from growing in one direction forever
		if(renderer.enabled )
		{
		   renderer.materials[ materialIndex ].SetTextureOffset( textureName, uvOffset );
		}
	}
}
