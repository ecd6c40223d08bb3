/*
 * Scrolls the renderer's main texture along u at -0.1 per second of game time.
 */
using UnityEngine;

public class NewBie : MonoBehaviour {

	private float offset;
	private float scrollSpeed = -0.1f;
	
	void  Update()
	{
		offset = Time.time * scrollSpeed;
		renderer.material.SetTextureOffset("_MainTex", new Vector2(offset, 0));
	}
}
