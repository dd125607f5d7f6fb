/*
 * An empty MonoBehaviour with no fields or methods.
 */
using RenderHeads.Media.AVProVideo;
using UnityEngine;


public class VideoManager_MMT : MonoBehaviour 
{
}
