/*
 * Runs full-screen video playback through a VideoState machine. Each play request builds a fresh
 * player plane from a prefab, scales it to the screen's aspect ratio and opens a file from
 * StreamingAssets. Media events sent to OnReadyEvent move the state from Pending to Playing or end
 * the video. Update counts played time against an optional limit, then either fades (PlayDummy
 * sets a one-second fade) or calls StartInterpreter. UnloadAndEndVideo restores the quality and
 * sleep settings that playback lowered.
 */
using System;
using UnityEngine;
using RenderHeads.Media.AVProVideo;
using RenderHeads.Media.AVProVideo.Demos;

public class VideoManager_v2 : MonoBehaviour
{
    public GameObject videoPlane;
    public MediaPlayerConnect mpc;
    public int count = 0;
    public string videoName;

    public enum VideoState
    {
        Off,
        Playing,
        Dummy,
        Paused,
        Fading,
        Pending,
        WaitingForInterpreter,
        Nothing,
    }
    public VideoState videoState = VideoState.Off;


    public Camera videoCam;
    bool resumeInterpreter;

    /// <summary>
    /// -1 means no fade. Any larger value makes a time-limited play enter Fading, and EndVideo runs
    /// once timeFaded exceeds it.
    /// </summary>
    float fadeTime = -1.0f;
    public float fillPercent = 1.0f;
    public float scaleFactor = 0.01f;

    /// <summary>
    /// The limit in seconds. -1, the PlayVideo default, turns the limit off because Update only
    /// checks it while remainTime is above -1.
    /// </summary>
    float remainTime;
    bool scanRemainTime;
    float timePlayed = 0;
    float timeFaded = 0;

    /// <summary>
    /// Only the ratio x/y is used. Set it before a play call, since AdjustPlaneToScreen runs during
    /// that call.
    /// </summary>
    public Vector2 videoSize;

    public GameObject pauseMenu;
    public bool dummy;


    /// <summary>
    /// Reads through whichever MediaPlayerConnect is current, so it changes each time
    /// InstantiateMediaPlayer replaces mpc.
    /// </summary>
    public MediaPlayer mediaPlayer
    {
        get { return mpc.mediaPlayer; }
    }

    /// <summary>
    /// Set on each play request. Update clears it on the first Playing frame so the camera is
    /// switched on once.
    /// </summary>
    public bool vidToStart;

    public GameObject mediaPlayerPrefab;
    public GameObject mainVidObjects;
    public Material vidMaterial;
    /// <summary>
    /// Added to plane names and increased per instantiation, so each plane gets a distinct name.
    /// </summary>
    public int planeCounter;

    public void InstantiateMediaPlayer()
    {
        if (videoPlane != null)
        {
            DestroyMediaPlayer();
        }

        videoPlane = Instantiate(mediaPlayerPrefab);
        videoPlane.gameObject.name = "VidPlane" + planeCounter;
        videoPlane.transform.parent = mainVidObjects.transform;
        videoPlane.transform.localPosition = new Vector3(0, 1, 0);
        videoPlane.transform.localEulerAngles = new Vector3(0, 180, 0);
        mpc = videoPlane.GetComponent<MediaPlayerConnect>();
        planeCounter++;
        // Instantiate on a Material makes a copy, so each plane gets its own material.
        mpc.Initialize(this, Instantiate(vidMaterial));
    }

    public void DestroyMediaPlayer()
    {
        if (mpc)
        {
            mpc.Close();
        }
    }

    void Start()
    {
        // The camera stays off until a Started event puts the state in Playing.
        videoCam.enabled = false;

        pauseMenu.SetActive(false);
    }

    public bool foundMetaData;

    void Update()
    {
        if (videoState == VideoState.Nothing)
        {
            return;
        }

        // The same frame still runs the time-limit check below.
        if (videoState == VideoState.Playing && vidToStart == true)
        {
            vidToStart = false;
            videoCam.enabled = true;
        }

        if (videoState == VideoState.Playing && mediaPlayer.Control.IsPaused())
        {
            Debug.Log("########FIXED ON THE WAY##########");
            videoCam.enabled = true;
        }

        if (videoState == VideoState.Playing || videoState == VideoState.Dummy)
        {
            // Example: PlayDummy(tex, 5) sets fadeTime 1. After 5 s the state becomes Fading, and
            // after another 1 s EndVideo runs.
            if (remainTime > -1.0f)
            {
                timePlayed += Time.deltaTime;
                if (timePlayed > remainTime)
                {
                    if (fadeTime > -1.0f)
                    {
                        videoState = VideoState.Fading;
                        timeFaded = 0;
                    }
                    else
                    {
                        // Resetting to -1 makes the limit fire once, since the state can remain
                        // Playing afterwards.
                        remainTime = -1.0f;
                        StartInterpreter();
                    }
                }
            }
        }
        // Fading is checked in the same frame it is entered, so fade time starts counting at once.
        if (videoState == VideoState.Fading)
        {
            timeFaded += Time.deltaTime;
            if (timeFaded > fadeTime)
            {
                EndVideo();
            }
        }


    }

    public void SetVideoSize(Vector2 size)
    {
        videoSize = size;
    }

    public void PlayVideo()
    {
        PlayVideo(videoName);
    }

    public void PlayVideo(string name)
    {
        PlayVideo(name, true, -1.0f);
    }

    public void PlayVideo(string name, bool _resumeInterpreter)
    {
        PlayVideo(name, _resumeInterpreter, -1.0f);
    }

    /// <summary>
    /// timePlayed is not reset here; the Started event resets it, so the limit counts from real
    /// playback start.
    /// </summary>
    public void PlayVideo(string name, bool _resumeInterpreter, float time)
    {
        remainTime = time;
        fadeTime = -1.0f;
        PlayVideoFinally(name, _resumeInterpreter);
    }

    public void PlayVideo(string name, bool _resumeInterpreter, float time, bool keepGameState)
    {
        remainTime = time;
        fadeTime = -1.0f;
        PlayVideoFinally(name, _resumeInterpreter);
    }

    public void PlayVideoFinally(string name, bool _resumeInterpreter)
    {
        videoName = name;

        // Must come before AdjustPlaneToScreen and the mediaPlayer calls, which both act on the
        // new plane and mpc.
        InstantiateMediaPlayer();

        videoState = VideoState.Pending;
        resumeInterpreter = _resumeInterpreter;

        // UnloadAndEndVideo returns these to FourBones, four pixel lights and the system sleep
        // setting.
        QualitySettings.blendWeights = BlendWeights.OneBone;
        QualitySettings.pixelLightCount = 0;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        AdjustPlaneToScreen();

        Debug.Log("TIME SCALE: " + Time.timeScale);

        Debug.Log("Play video!");


        vidToStart = true;
        mediaPlayer.OpenVideoFromFile(
        MediaPlayer.FileLocation.RelativeToStreamingAssetsFolder,
        name + ".mp4",
        true);


        mediaPlayer.Play();
        // Example: "Intro/scene1" gives nameStart 6 and vid "scene1". With no slash, LastIndexOf
        // returns -1 and the whole name is kept.
        int nameStart = videoName.LastIndexOf("/"[0]) + 1;
        string vid = videoName.Substring(nameStart, videoName.Length - nameStart);


        AudioClip ac = Resources.Load<AudioClip>("VideoAudios/" + vid);
    }

    /// <summary>
    /// No media player is opened and no Started event comes, so the camera is switched on here and
    /// timing starts at once.
    /// </summary>
    public void PlayDummy(Texture tex, float time)
    {
        fadeTime = 1.0f;
        timePlayed = 0.0f;
        remainTime = time;
        videoState = VideoState.Dummy;
        AdjustPlaneToScreen();
        resumeInterpreter = true;
        videoCam.enabled = true;
    }

    public void PauseResumeVideo()
    {
        // Only Playing and Paused toggle; other states are ignored.
        if (videoState == VideoState.Playing)
        {
            PauseVideo();
        }
        else if (videoState == VideoState.Paused)
        {
            ResumeVideo();
        }
    }

    public void PauseVideo()
    {
        print("PAUSE");
        mediaPlayer.Pause();
        videoState = VideoState.Paused;
        pauseMenu.SetActive(true);
    }

    public void ResumeVideo()
    {
        // A fading video is not restarted, so the fade-out runs on to EndVideo.
        if (videoState != VideoState.Fading)
        {
            mediaPlayer.Play();
            videoState = VideoState.Playing;
            pauseMenu.SetActive(false);
        }
    }

    public void StartInterpreter()
    {
    }

    public void ResumeToNormal()
    {
        //set the status to off
        videoState = VideoState.Off;

        UnloadAndEndVideo();
    }


    public void SkipVideo()
    {
        UnloadAndEndVideoLater();
    }

    public void EndVideo()
    {
        UnloadAndEndVideo();
        BackToInterpreter();
    }

    /// <summary>
    /// Update has no branch for this state, so limit and fade counting stop while it holds.
    /// </summary>
    public void UnloadAndEndVideoLater()
    {
        videoState = VideoState.WaitingForInterpreter;
    }


    public void UnloadAndEndVideo()
    {
        DestroyMediaPlayer();
        QualitySettings.blendWeights = BlendWeights.FourBones;
        QualitySettings.pixelLightCount = 4;
        Screen.sleepTimeout = SleepTimeout.SystemSetting;
        //set the status to off
        videoState = VideoState.Off;

        videoCam.enabled = false;
    }

    public void BackToInterpreter()
    {
        StartInterpreter();
    }

    public void AdjustPlaneToScreen()
    {
        float vidRatio = videoSize.x / videoSize.y;
        float screenRatio = (float)Screen.width / (float)Screen.height;

        // Example: a 16:9 video on a 4:3 screen gives width 0.2×1.333 ≈ 0.267 and height 0.2×0.75
        // = 0.15, keeping the video ratio within the screen width.
        if (vidRatio > screenRatio)
        {
            float width = .2f * (videoSize.x / videoSize.y) * (screenRatio / vidRatio);
            float height = .2f * (screenRatio / vidRatio);
            videoPlane.transform.localScale = new Vector3(width, 1, height) * fillPercent;
        }
        else
        {
            // Example: a 4:3 video gives height 0.2 and width ≈ 0.267. Both branches then scale by
            // fillPercent.
            float height = 0.2f;
            float width = height * (videoSize.x / videoSize.y);
            videoPlane.transform.localScale = new Vector3(width, 1, height) * fillPercent;
        }
    }

    /// <summary>
    /// Started moves the state to Playing and restarts the limit clock. Error and FinishedPlaying
    /// both end the video, and other events are only logged.
    /// </summary>
    public void OnReadyEvent(MediaPlayer player, MediaPlayerEvent.EventType e, ErrorCode code)
    {
        Debug.Log(	"MediaPlayer-Event! - " + e.ToString() + " videoState: " + videoState.ToString());

        switch (e)
        {
            case MediaPlayerEvent.EventType.Started:
                timePlayed = 0;
                videoState = VideoState.Playing;
                Debug.Log("VideoState: " + videoState.ToString());

                break;
            case MediaPlayerEvent.EventType.Error:
                Debug.Log("######################-----VIDEO ERROR-----#########################");

                Debug.Log("CODE: " + code.ToString());
                Debug.Log("######################-----VIDEO ERROR-----#########################");
                EndVideo();

                break;
            case MediaPlayerEvent.EventType.FinishedPlaying:
                Debug.Log("FinishedPlaying!");
                EndVideo();

                break;
        }
    }


}
