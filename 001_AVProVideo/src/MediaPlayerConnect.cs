/*
 * Each instance links one AVPro MediaPlayer to a VideoManager_v2. Initialize gives it a manager
 * and a material, OnReadyEvent passes player events on to that manager, and Close shuts the player
 * down and removes the object. Initialize has to run before any event arrives, because the relay
 * dereferences videoManager.
 */
using NodeCanvas.Framework;
using NodeCanvas.StateMachines;
using RenderHeads.Media.AVProVideo;
using UnityEngine;

using Event = RenderHeads.Media.AVProVideo.MediaPlayerEvent.EventType;

using ParadoxNotion;
using ParadoxNotion.Design;
using UnityEngine.UI;

public class MediaPlayerConnect : MonoBehaviour
{
    #region Variables

    public MediaPlayer mediaPlayer;
    public VideoManager_v2 videoManager;
    public ApplyToMaterial atm;

    public MeshRenderer renderer;

    #endregion

    #region UnityMethods
    void Start()
    {

    }
    #endregion

    #region CustomMethods

    public void Initialize(VideoManager_v2 vm, Material mat)
    {
        this.videoManager = vm;
        // The chained assignment gives the renderer and the ApplyToMaterial component the same
        // material passed in.
        this.atm._material = this.renderer.material = mat;
    }

    public void OnReadyEvent(MediaPlayer player, Event e, ErrorCode code)
    {
        this.videoManager.OnReadyEvent(player, e, code);
    }

    public void Close()
    {
        Debug.Log("Destroy " + this.gameObject.name);
        // The video is closed first, while mediaPlayer is still referenced. Only then is the
        // object deactivated and destroyed.
        this.mediaPlayer.CloseVideo();

        this.gameObject.SetActive(false);
        this.mediaPlayer = null;
        Destroy(this.gameObject);
    }
    #endregion
}
