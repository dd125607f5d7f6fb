/*
 * Steps through the frames of a sprite-sheet texture by shifting the material's main texture
 * offset, holding each frame for a number of Update calls. Awake, Update, StartAni and StopAni
 * share timer: -1 means stopped, a positive value counts down, and 0 advances a frame. Non-looping
 * runs stop at the last frame, or at frame 0 going backwards, and can resume the script
 * interpreter once.
 */
using System;
using UnityEngine;

[Serializable]
public class TexturePageAnimation : MonoBehaviour
{
	public RaycastHit hit;

	public Ray ray;

	public int activeFrame = 0;
	public int frameCount = 0;
	public int framesInX = 0;
	public int framesInY = 0;
	
	public int endFrame = 0;
	
	public int framePosX = 0;
	public int framePosY = 0;

	public float OffsetStepX = 0;
	public float OffsetStepY = 0;
	public float DefaultOffsetX = 0;
	public float DefaultOffsetY = 0;

	private MeshRenderer thisRenderer;
	public bool startAnimation = true;	//if true, animation will play on awake (default true)
	public bool nextFrame = false;
	public int timer = 0;
	public bool YDirection = false;	//if true, the frames follow the y-coordiantes. Otherwise they follow the x-cooridnates
	public int duration = 1;

	public bool loop = true;
	public bool startInterpreterOnEnd =  false;
	public bool backwards = false;

	public int dir = 1;

	int start;

	public virtual void Awake()
	{
		thisRenderer = this.gameObject.GetComponent("MeshRenderer") as MeshRenderer;

		activeFrame = 0;
		
		// Each frame spans 1/framesInX of the texture width and 1/framesInY of its height.
		OffsetStepX = 1.0f / framesInX;
		OffsetStepY = 1.0f / framesInY;
		
		timer = -1;
		if (startAnimation) {
			if (backwards)
				endFrame = 0;
			else
				endFrame = frameCount;

			timer = duration;
		}
		else
			endFrame = frameCount;


		SetFrame(activeFrame);
	}

	public virtual void Update()
	{
		// Subtracting deltaTime and truncating to int lowers timer by 1 per Update whenever
		// deltaTime is under 1, so 3 - 0.016 gives 2; with duration 1 a frame lasts two Updates.
		if (this.timer > 0)
			this.timer = (int) (this.timer - Time.deltaTime);
		else if (this.timer > -1)
		{
			this.timer = duration;
			this.activeFrame += dir;
			
			if (dir == 1) {
				// Going forward, passing endFrame - 1 either wraps to 0 or holds the last frame,
				// stops the timer and, if requested, resumes the interpreter once.
				if (this.activeFrame > endFrame - 1) {
					if (loop)
						this.activeFrame = 0;
					else {
						this.activeFrame = endFrame - 1;
												
						this.timer = -1;

						if (startInterpreterOnEnd)
						{
							Data.SetInterpreterWork(true);
							startInterpreterOnEnd = false;
						}
					}
				}
			}
			else {
				// Going backward, dropping below 0 either wraps to frameCount - 1 or holds frame 0
				// and stops the timer.
				if (this.activeFrame < 0) {
					if (loop)
						activeFrame = frameCount-1;
					else {
						this.activeFrame = 0;

						this.timer = -1;

						if (startInterpreterOnEnd)
						{
							Data.SetInterpreterWork(true);
							startInterpreterOnEnd = false;
						}
					}
				}
			}
			SetFrame(activeFrame);
		}
	}

	public virtual void StartAni(int pDir)
	{
		this.dir = pDir;
		this.timer = this.duration;	//start animation loop
	}

	public virtual void StopAni()
	{
		this.timer = -1;	//Stop animation loop
	}

	public virtual void SetFrame(int frame)
	{
		
		// YDirection fills frames column by column, otherwise row by row; with framesInX 4 and
		// framesInY 2, frame 5 in row order is column 1, row 1.
		if (YDirection)
		{
			this.framePosX = (int) Mathf.Floor(frame / framesInY);
			this.framePosY = (frame % framesInY);
		}	
		else
		{
			this.framePosX = (frame % framesInX);
			this.framePosY = (int) Mathf.Floor(frame / framesInX);
		}
		
		// Rows count down from the top of the texture, which gives the negative y offset of (row +
		// 1) steps; the example above yields (0.25, -1) plus the default offsets.
		thisRenderer.material.SetTextureOffset ("_MainTex", new Vector2(OffsetStepX * framePosX + DefaultOffsetX, -OffsetStepY * (framePosY + 1) + DefaultOffsetY));
	}

	public virtual void SetToLastFrame()
	{
		SetFrame(frameCount-1);
	}

	public virtual void SetToFirstFrame()
	{
		SetFrame(0);
	}
}
