/*
 * Plays the same block-based frame animation as the GUI version, but on the renderer's material
 * main texture and without inset scaling; setTouchFeedback switches to another block of
 * animationLength frames while keeping the current frame index.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Plane_Texture_Animation : MonoBehaviour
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
			this.animationLength = this.textures.Length/3;
		}
	
	
	}
	
	public virtual void Update()
	{
		if(this.playing)
		{
			
			this.i += Time.deltaTime * speed;
			this.j = UnityBuiltins.parseInt(this.i);
			if(this.j >= this.animationLength)
			{
				this.i = 0;
				this.j = 0;
			}
			
			// Index = frame + (statePointer - 1) * animationLength.
			this.gameObject.renderer.material.mainTexture = this.textures[this.j + (this.statePointer - 1)*this.animationLength];
		}
	}
	
	public virtual void setTouchFeedback(int state)
	{
		this.statePointer = state;
		this.playing = true;
		this.gameObject.renderer.material.mainTexture = this.textures[this.j + (this.statePointer - 1)*this.animationLength];
	}
	
}
