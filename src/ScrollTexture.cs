/*
 * Scrolls the first material's main texture at scrollSpeed offset units per second.
 */
using UnityEngine;

public class ScrollTexture : MonoBehaviour {
	public Vector2 scrollSpeed;
	
	private Vector2 texCoordOffset = Vector2.zero;
	
	void LateUpdate () 
	{
		// The offset keeps growing while the renderer is disabled, so scrolling resumes further
		// along.
		texCoordOffset += scrollSpeed * Time.deltaTime;
		
		if(renderer.enabled)
		{
			renderer.materials[0].SetTextureOffset("_MainTex", texCoordOffset);
		}
	}
}
