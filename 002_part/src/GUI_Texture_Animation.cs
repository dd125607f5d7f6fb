/*
 * Plays a frame animation on a GUITexture. The texture array is split into consecutive blocks of
 * animationLength frames, one block per state, and setTouchFeedback picks the block.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class GUI_Texture_Animation : MonoBehaviour
{
	public Texture2D[] textures;
	public bool playing = true;
	public int animationLength;
	public int statePointer = 1;
	public int speed = 2;
	public float i;
	public int j;
	
	public virtual void Start()
	{
			
		if(this.animationLength == 0)
		{
			// With no length set, the array is taken to hold three equal blocks.
			this.animationLength = this.textures.Length/3;
		}
		
		Rect tInset = this.gameObject.guiTexture.pixelInset;
		tInset.x = tInset.x * Data.scaleFactor;
		tInset.y = tInset.y * Data.scaleFactor;
		tInset.height = tInset.height * Data.scaleFactor;
		tInset.width = tInset.width * Data.scaleFactor;
		this.gameObject.guiTexture.pixelInset = tInset;
		
		
	
	}
	
	public virtual void Update()
	{
		if(this.playing)
		{
			
			// i counts frames at speed per second and is reset once it passes the block length.
			this.i += Time.deltaTime * speed;
			this.j = UnityBuiltins.parseInt(this.i);
			if(this.j >= this.animationLength)
			{
				this.i = 0;
				this.j = 0;
			}
			
			// statePointer is 1-based: length 4, state 2 and frame 1 give index 5.
			this.gameObject.guiTexture.texture = this.textures[this.j + (this.statePointer - 1)*this.animationLength];
			

		}
	}
	
	public virtual void setTouchFeedback(int state)
	{
		this.statePointer = state;
		this.playing = true;
		this.gameObject.guiTexture.texture = this.textures[this.j + (this.statePointer - 1)*this.animationLength];
	}
	
}
