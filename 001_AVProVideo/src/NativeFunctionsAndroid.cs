/*
 * Android implementation that calls Java helper classes through AndroidJavaClass. Toast, store,
 * alert, share and connectivity calls build the helper class on every call and pass
 * UnityPlayer.currentActivity as the first argument. Billing, alarm and notifications use lazily
 * created Java singletons: the first call creates the class, runs its static Initialize and
 * connects the instance with the application identifier, and later calls reuse the cached class.
 * Calls that expect a reply store the callback first, then pass this object's name and a
 * base-class receiver method name. Achievements and leaderboards go through Unity's Social API.
 */
using UnityEngine;
using System;

public class NativeFunctionsAndroid : NativeFunctions
{
    private AndroidJavaClass _class;
    private AndroidJavaClass _alarm;
    private AndroidJavaClass _notificationSystem;
    /// <summary>
    /// The static currentActivity field of this class supplies the running activity passed to the
    /// helper calls.
    /// </summary>
    private string activityName = "com.unity3d.player.UnityPlayer";

	public NativeFunctionsAndroid()
    {
	
	}
	
	/// <summary>
	/// Runs when NativeFunctions adds this component. Assigning android is the first access to the
	/// manager, which triggers its static constructor while android is still null. The explicit
	/// CheckPlatform after the assignment then points activeNative here.
	/// </summary>
	public override void Awake()
    {
        NativeFunctionsManager.android = this;
        NativeFunctionsManager.CheckPlatform();
	}

    #region PublicMethods

    public override void ShowToast(string message)
    {
        AndroidJavaClass callClass = new AndroidJavaClass("jalbetix.androidnative.Level01");
        AndroidJavaClass activityClass = new AndroidJavaClass(activityName);
        AndroidJavaObject activityObject = activityClass.GetStatic<AndroidJavaObject>("currentActivity");

        callClass.CallStatic("ShowToast", activityObject, message);
    }

    public override void OpenShopShowApp(string identifier)
    {
        AndroidJavaClass callClass = new AndroidJavaClass("jalbetix.androidnative.Level01");
        AndroidJavaClass activityClass = new AndroidJavaClass(activityName);
        AndroidJavaObject activityObject = activityClass.GetStatic<AndroidJavaObject>("currentActivity");

        callClass.CallStatic("OpenShopApp", activityObject, identifier);
    }

    public override void OpenShopShowPub(string identifier)
    {
        AndroidJavaClass callClass = new AndroidJavaClass("jalbetix.androidnative.Level01");
        AndroidJavaClass activityClass = new AndroidJavaClass(activityName);
        AndroidJavaObject activityObject = activityClass.GetStatic<AndroidJavaObject>("currentActivity");

        callClass.CallStatic("OpenShopDev", activityObject, identifier);
    }

    public override void ShowAlert(string title, string message)
    {
        AndroidJavaClass callClass = new AndroidJavaClass("jalbetix.androidnative.Level01");
        AndroidJavaClass activityClass = new AndroidJavaClass(activityName);
        AndroidJavaObject activityObject = activityClass.GetStatic<AndroidJavaObject>("currentActivity");

        callClass.CallStatic("ShowAlert", activityObject, title, message);
    }

    /// <summary>
    /// The buttons come from the manager, {"No", "Yes"} by default. gameObject.name and
    /// "InternAlertResponse" name the receiver for the id of the pressed button.
    /// </summary>
    public override void ShowAlert(string title, string message, string[] buttons)
    {
        Debug.Log("ShowAlert");
        AndroidJavaClass callClass = new AndroidJavaClass("jalbetix.androidnative.Level01");
        AndroidJavaClass activityClass = new AndroidJavaClass(activityName);
        AndroidJavaObject activityObject = activityClass.GetStatic<AndroidJavaObject>("currentActivity");

        callClass.CallStatic("ShowAlertSpecial", activityObject, title, message, gameObject.name, "InternAlertResponse", buttons);
    }

    public override void CheckInternetConnectivity(PluginResponse fct)
    {
        // The base call stores fct as the only plugin-response handler before the native check
        // starts, so the reply has somewhere to go.
        base.CheckInternetConnectivity(fct);
        Debug.Log("CheckInternetConnectivity And");
        AndroidJavaClass callClass = new AndroidJavaClass("jalbetix.androidnative.Level01");
        AndroidJavaClass activityClass = new AndroidJavaClass(activityName);
        AndroidJavaObject activityObject = activityClass.GetStatic<AndroidJavaObject>("currentActivity");

        callClass.CallStatic("CheckInternetConnection", activityObject, gameObject.name, "InternPluginResponse");
    }


    /// <summary>
    /// Reads the static instance field of the billing Java class. This needs _class, so it is only
    /// usable after InitializeBillingConnection has run.
    /// </summary>
    private AndroidJavaObject instance
    {
        get
        {
            return _class.GetStatic<AndroidJavaObject>("instance");
        }
    }

    public override void InitializeBillingConnection()
    {
        Debug.Log("TryInit");
        // The null check makes setup run once per component. Within it, the order is: create the
        // class, run static Initialize, then read instance and connect it with the application
        // identifier.
        if (_class == null)
        {
            Debug.Log("NotInitedYet");
            _class = new AndroidJavaClass("jalbetix.androidnative.Billing");
            _class.CallStatic("Initialize");
            instance.Call("Connect", Application.identifier);
        }
    }

    public override void GetProductIDDetails(PluginResponse fct, string productID)
    {
        // The order is: store the callback, ensure the connection, then send the request with the
        // receiver names for the reply. The other billing methods follow the same pattern.
        SetPluginResponse(fct);
        Debug.Log("HitBilling");
        InitializeBillingConnection();
        instance.Call("GetProductIDDetails", gameObject.name, "InternPluginResponse", productID);
    }

    public override void BuyProduct(PluginResponse fct, string productID)
    {
        SetPluginResponse(fct);
        Debug.Log("BuyProduct Unity");
        InitializeBillingConnection();
        instance.Call("BuyProduct", gameObject.name, "InternPluginResponse", productID);
    }

    public override void ConsumeProduct(PluginResponse fct, string productID)
    {
        SetPluginResponse(fct);
        InitializeBillingConnection();
        instance.Call("ConsumeProduct", gameObject.name, "InternPluginResponse", productID);
    }

    public override void GetProductInfos(PluginResponse fct)
    {
        SetPluginResponse(fct);
        InitializeBillingConnection();
        Debug.Log("GetProductInfos Unity");
        instance.Call("GetProductInfos", gameObject.name, "InternPluginResponse");
    }

    public override void SocialShare(string text, string filePath = "")
    {
        AndroidJavaClass callClass = new AndroidJavaClass("jalbetix.androidnative.Level01");
        AndroidJavaClass activityClass = new AndroidJavaClass(activityName);
        AndroidJavaObject activityObject = activityClass.GetStatic<AndroidJavaObject>("currentActivity");

        // A whitespace-only path counts as no path. "  " goes to ShareText, while "/data/pic.png"
        // goes to SharePictureSimple.
        if (filePath.Trim() != string.Empty)
        {
            callClass.CallStatic("SharePictureSimple", activityObject, text, "TITEL", filePath);
        }
        else
        {
            callClass.CallStatic("ShareText", activityObject, text, "TITEL");
        }
    }
    public override void ConnectToGameCenter()
    {
        // The authentication result is only logged. The manager's SetAchievement and
        // SetLeaderboard check Social.localUser.authenticated themselves.
        Social.localUser.Authenticate((bool success) => Debug.Log("PlayServices connected: " + success));
    }

    public override void SetAchievement(string identifier, double progress)
    {
        // With a null callback, the outcome of the report is not observed.
        Social.ReportProgress(identifier, progress, null);
    }

    public override void SetLeaderboard(string identifier, int points)
    {
        Social.ReportScore(points, identifier, null);
    }

    public override void ShowAchievements()
    {
        Social.ShowAchievementsUI();
    }

    public override void ShowLeaderboard()
    {
        Social.ShowLeaderboardUI();
    }

    /// <summary>
    /// Same pattern as the billing instance: this is only usable after SetAlarm has created _alarm.
    /// </summary>
    private AndroidJavaObject alarmInstance
    {
        get
        {
            return _alarm.GetStatic<AndroidJavaObject>("instance");
        }
    }

    public override void SetAlarm()
    {
        Debug.Log("TryInitAlarm");
        if(_alarm == null)
        {
            Debug.Log("NotInitedYet");
            _alarm = new AndroidJavaClass("jalbetix.androidnative.Alarm");
            _alarm.CallStatic("Initialize");
            alarmInstance.Call("Connect", Application.identifier);
        }

        // Setup happens only on the first call, but every call sends the same fixed message.
        alarmInstance.Call("SetAlarm", "Hallo");
    }

    private AndroidJavaObject notificationInstance
    {
        get
        {
            return _notificationSystem.GetStatic<AndroidJavaObject>("instance");
        }
    }

    /// <summary>
    /// _notificationSystem is shared with SetNotificationWithIcon, so whichever of the two runs
    /// first performs the one-time setup.
    /// </summary>
    public override void SetNotification(string text, string title = "")
    {
        Debug.Log("TryInitNotification");
        if (_notificationSystem == null)
        {
            Debug.Log("NotInitedYet");
            _notificationSystem = new AndroidJavaClass("jalbetix.androidnative.NotificationSystem");
            _notificationSystem.CallStatic("Initialize");
            notificationInstance.Call("Connect", Application.identifier);
        }

        // A blank or whitespace title uses the one-argument call. A title such as "Info" sends
        // (title, text).
        if(title.Trim() == string.Empty)
        {
            notificationInstance.Call("SetNotification", text);
        }
        else
        {
            notificationInstance.Call("SetNotification", title, text);
        }
    }

    public override void SetNotificationWithIcon(string text, string icon_name, string title = "")
    {
        Debug.Log("TryInitNotification");
        if (_notificationSystem == null)
        {
            Debug.Log("NotInitedYet");
            _notificationSystem = new AndroidJavaClass("jalbetix.androidnative.NotificationSystem");
            _notificationSystem.CallStatic("Initialize");
            notificationInstance.Call("Connect", Application.identifier);
        }

        // A blank title calls SetNotificationIcon(text, icon_name). Otherwise it calls the
        // three-argument SetNotification(title, text, icon_name).
        if (title.Trim() == string.Empty)
        {
            notificationInstance.Call("SetNotificationIcon", text, icon_name);
        }
        else
        {
            notificationInstance.Call("SetNotification", title, text, icon_name);
        }
    }

    #endregion
}
