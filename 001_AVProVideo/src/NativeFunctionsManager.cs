/*
 * Static dispatcher for native features. CheckPlatform chooses activeNative from android or iOS,
 * which the platform subclasses set in their Awake before calling CheckPlatform again. Until then
 * activeNative is null, and most entry points return silently. Alert and billing calls attach the
 * caller's callback to the active instance before the native call starts. Achievement and
 * leaderboard updates also require Social authentication, so ConnectToGameCenter has to succeed
 * first.
 */
using UnityEngine;

public static class NativeFunctionsManager
{
    public static NativeFunctions android;
    public static NativeFunctions iOS;
    public static NativeFunctions activeNative;

    /// <summary>
    /// Runs on first access to any static member. If that access is the assignment in a subclass
    /// Awake, the slot is still null here, so activeNative stays null until the explicit
    /// CheckPlatform that follows.
    /// </summary>
    static NativeFunctionsManager()
    {
        CheckPlatform();
    }

    public static void CheckPlatform()
    {
        Debug.Log("Init Manager");
        // On any other platform, such as the editor, activeNative is left unchanged.
        switch(Application.platform)
        {
            case RuntimePlatform.Android:
                Debug.Log("RunTime Android");
                activeNative = android;
                break;

            case RuntimePlatform.IPhonePlayer:
                Debug.Log("RunTime iOS");
                activeNative = iOS;
                break;
        }

        if(activeNative != null)
        {
            Debug.Log("NativeFunctionsFound");
        }
    }

	#region PublicMethods

    public static void ShowToast(string message)
    {
        Debug.Log("Toast: " + message);
        if(activeNative == null) return;
        activeNative.ShowToast(message);
    }

    public static void OpenShopShowApp(string identifier)
    {
        if(activeNative == null) return;
        activeNative.OpenShopShowApp(identifier);
    }

    public static void OpenShopShowPub(string identifier)
    {
        if(activeNative == null) return;
        activeNative.OpenShopShowPub(identifier);
    }

    public static void ShowAlert(string title, string message, NativeFunctions.AlertResponse responseFct)
    {
        // Supplies the default two-button layout. The reply id passed to responseFct refers to
        // these buttons.
        ShowAlert(title, message, responseFct, new string[]{"No", "Yes"});
    }

    public static void ShowAlert(string title, string message, NativeFunctions.AlertResponse responseFct, string[] buttons)
    {
        Debug.Log("Alert: " + message);
        Debug.Log("ActiveNative " + (activeNative != null));
        if(activeNative == null) return;
        // Clearing before adding keeps exactly one handler. Without it, handlers from earlier
        // alerts would fire again on this reply.
        activeNative.ClearAlertResponse();
        activeNative.OnAlertResponse += responseFct;
        activeNative.ShowAlert(title, message, buttons);
    }

    public static void ShowAlert(string title, string message)
    {
        if(activeNative == null) return;
        // A simple alert takes no reply handler, but the slot is still cleared so no earlier
        // handler remains.
        activeNative.ClearAlertResponse();
        activeNative.ShowAlert(title, message);
    }

    public static void AlertResponse(int id)
    {
        
    }

    #endregion

    #region Billing

    public static void CheckInternetConnectivity(NativeFunctions.PluginResponse fct)
    {
        if(activeNative == null) return;
        activeNative.CheckInternetConnectivity(fct);
    }

    public static void GetProductIDDetails(NativeFunctions.PluginResponse fct, string productID)
    {
        // The billing calls dereference activeNative directly, so a platform component must have
        // registered first.
        activeNative.GetProductIDDetails(fct, productID);
    }

    public static void GetProductInfos(NativeFunctions.PluginResponse fct)
    {
        activeNative.GetProductInfos(fct);
    }

    public static void BuyProduct(NativeFunctions.PluginResponse fct, string productID)
    {
        activeNative.BuyProduct(fct, productID);
    }

    public static void ConsumeProduct(NativeFunctions.PluginResponse fct, string productID)
    {
        activeNative.ConsumeProduct(fct, productID);
    }

    #endregion

    #region SocialShare

    public static void SocialShare(string text, string filePath = "")
    {
        if(activeNative == null) return;
        activeNative.SocialShare(text, filePath);
    }

    #endregion

    #region Achievements

    public static void ConnectToGameCenter()
    {
        // Uses Unity's object truth test, which is false both for null and for a destroyed
        // component.
        if(activeNative)
        {
            activeNative.ConnectToGameCenter();
        }
    }

    public static void SetAchievement(string identifier, double progress)
    {
        // Both conditions must hold: an authenticated user and a live component. Otherwise the
        // call is ignored without a message.
        if(Social.localUser.authenticated && activeNative)
        {
            activeNative.SetAchievement(identifier, progress);
        }
    }

    public static void SetLeaderboard(string identifier, int points)
    {
        if(Social.localUser.authenticated && activeNative)
        {
            activeNative.SetLeaderboard(identifier, points);
        }
    }

    public static void ShowAchievements()
    {
        if(activeNative == null) return;
        activeNative.ShowAchievements();
    }

    public static void ShowLeaderboard()
    {
        if(activeNative == null) return;
        activeNative.ShowLeaderboard();
    }

    #endregion

    #region Notification

    public static void SetAlarm()
    {
        if(activeNative != null)
        {
            activeNative.SetAlarm();
        }
    }

    public static void SetNotification(string text, string title = "")
    {
        if(activeNative != null)
        {
            activeNative.SetNotification(text, title);
        }
    }

    public static void SetNotificationWithIcon(string text, string icon_name, string title = "")
    {
        if(activeNative != null)
        {
            activeNative.SetNotificationWithIcon(text, icon_name, title);
        }
    }

    #endregion
}
