/*
 * Base component for native platform features. On Awake it adds the Android or iOS subclass and
 * removes itself, and the subclass's own Awake registers with NativeFunctionsManager. On other
 * platforms it stays, and every feature method is an empty virtual. Native replies arrive by
 * method name at InternAlertResponse or InternPluginResponse, which invoke the single handler
 * stored for the latest request.
 */
using UnityEngine;
using UnityEngine.UI;

public class NativeFunctions : MonoBehaviour
{
    #region Events
    public delegate void AlertResponse(string id);
    public event AlertResponse OnAlertResponse;

    public delegate void PluginResponse(string data);
    public event PluginResponse OnPluginResponse;
    #endregion

    public virtual void Awake()
    {
        // AddComponent on an active object runs the new component's Awake at once, so registration
        // happens before Destroy removes this base component at the end of the frame.
        if(Application.platform == RuntimePlatform.Android)
        {
            this.gameObject.AddComponent<NativeFunctionsAndroid>();
            Destroy(this);
        }
        if(Application.platform == RuntimePlatform.IPhonePlayer)
        {
            this.gameObject.AddComponent<NativeFunctionsiOS>();
            Destroy(this);
        }
	}

    /// <summary>
    /// NativeFunctionsManager calls this before each alert, so handlers from earlier alerts do not
    /// fire again.
    /// </summary>
    public void ClearAlertResponse()
    {
        OnAlertResponse = null;
    }

    #region PublicMethods

    public virtual void ShowToast(string message)
    {

    }

    public virtual void OpenShopShowApp(string identifier)
    {

    }

    public virtual void OpenShopShowPub(string identifier)
    {

    }

    public virtual void ShowAlert(string title, string message)
    {

    }

    public virtual void ShowAlert(string title, string message, string[] buttons)
    {

    }

    #endregion

    #region CallToNativePluginsResponses

    /// <summary>
    /// The method name must match the string the Android ShowAlert passes to native code.
    /// </summary>
    public void InternAlertResponse(string id)
    {
        Debug.Log("ReceiveAlertResponse: " + id);
        OnAlertResponse(id);
    }

    /// <summary>
    /// The method name must match the "InternPluginResponse" string passed in the Android billing
    /// and connectivity calls.
    /// </summary>
    public void InternPluginResponse(string data)
    {
        Debug.Log("ReceiveData: " + data);
        OnPluginResponse(data);
    }

    #endregion

    #region BillingFunctions

    public virtual void InitializeBillingConnection()
    {

    }

    public virtual void CheckInternetConnectivity(PluginResponse fct)
    {
        // Resetting and then adding leaves exactly one subscriber, the same as SetPluginResponse.
        OnPluginResponse = null;
        OnPluginResponse += fct;
    }

    public virtual void GetProductIDDetails(PluginResponse fct, string productID)
    {

    }

    public virtual void BuyProduct(PluginResponse fct, string productID)
    {

    }

    public virtual void ConsumeProduct(PluginResponse fct, string productID)
    {

    }

    public virtual void GetProductInfos(PluginResponse fct)
    {

    }

    /// <summary>
    /// Subclasses call this at the start of each billing request, so the reply reaches only that
    /// request's callback.
    /// </summary>
    public void SetPluginResponse(PluginResponse fct)
    {
        OnPluginResponse = null;
        OnPluginResponse += fct;
    }

    #endregion

    #region SocialShare

    public virtual void SocialShare(string text, string filePath = "")
    {
        
    }

    #endregion

    #region Achievements

    public virtual void ConnectToGameCenter()
    {

    }

    public virtual void SetAchievement(string identifier, double progress)
    {

    }

    public virtual void SetLeaderboard(string identifier, int points)
    {

    }

    public virtual void ShowAchievements()
    {

    }

    public virtual void ShowLeaderboard()
    {

    }

    #endregion

    #region Notification System

    public virtual void SetAlarm()
    {

    }

    public virtual void SetNotification(string text, string title = "")
    {

    }

    public virtual void SetNotificationWithIcon(string text, string icon_name, string title = "")
    {

    }

    #endregion
}
