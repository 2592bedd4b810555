/*
 * Scrolls the renderer's main texture by speed each fixed step while the game is unpaused.
 */
using UnityEngine;

public class ScrollTexture : MonoBehaviour
{
	
	public Vector2 speed;
	Vector2 offset = new Vector2( 0f, 0f );

	void FixedUpdate()
	{
		if( !The.Game.Paused )
		{
			offset += speed;
			GetComponent<Renderer>().material.mainTextureOffset = offset;
		}
	}

}
