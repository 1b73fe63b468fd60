using UnityEngine;
[System.Serializable]
public class AnimatedTextureUV : MonoBehaviour
{
	public int uvAnimationTileX = 24;
	public int uvAnimationTileY = 1;
	public float framesPerSecond = 10.0f;
	
	public void Update()
	{
		// Frames are counted from game start, so every copy with the same settings shows the same
		// frame. With 24 by 1 tiles at 10 fps, t = 3.5 s gives frame 35, which wraps to tile 11.
		int index = (int)(Time.time * framesPerSecond);

		// Repeat when exhausting all frames
		index = index % (uvAnimationTileX * uvAnimationTileY);
		
		// Size of every tile
		Vector2 size = new Vector2(1.0f / uvAnimationTileX, 1.0f / uvAnimationTileY);
		
		// split into horizontal and vertical index
		int uIndex = index % uvAnimationTileX;
		int vIndex = index / uvAnimationTileX;

		// build offset
		// v coordinate is the bottom of the image in opengl so we need to invert.
		Vector2 offset = new Vector2(uIndex * size.x, 1.0f - size.y - vIndex * size.y);

		renderer.material.SetTextureOffset("_MainTex", offset);
		renderer.material.SetTextureScale("_MainTex", size);
	}
}
