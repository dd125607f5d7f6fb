using NodeCanvas.Framework;
using NodeCanvas.StateMachines;
using RenderHeads.Media.AVProVideo;
using UnityEngine;

using Event = RenderHeads.Media.AVProVideo.MediaPlayerEvent.EventType;

public class VideoManager_MMT : MonoBehaviour 
{
}
