/*
 * Polls the video manager's state every frame and runs a one-time cleanup through Data.MGS after a
 * video that was seen playing ends.
 */
using UnityEngine;
using System;

[System.Serializable]
public class VideoConnect : MonoBehaviour
{
	public VideoManager_v2 manager;
	public bool started = false;
	
	// Use this for initialization
	public virtual void Start()
	{
		return;
	}
	
	// Update is called once per frame
	public virtual void Update()
	{
		if(manager.videoState == VideoManager_v2.VideoState.VIDSTATE_PLAY && !started)
		{
			started = true;
		}
		// The started flag makes this cleanup run once, on the move from play to none, rather than
		// on every idle frame.
		if(manager.videoState == VideoManager_v2.VideoState.VIDSTATE_NONE && started)
		{
			started = false;
			Data.MGS.ResetPanelText();
			Data.MGS.StopVideo();
			Data.MGS.interpreter.ResetInterpreterWork();
		}
	}
	
	public virtual void Main()
	{}
}
