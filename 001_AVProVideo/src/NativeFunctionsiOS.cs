/*
 * iOS implementation. It registers itself with NativeFunctionsManager on Awake, reports
 * achievements and scores through Unity's Social API, and adds a NativeCloudManager on demand for
 * cloud access. The billing overrides only store the caller's callback in the shared
 * plugin-response slot. The other feature overrides have empty bodies.
 */
using UnityEngine;
using UnityEngine.UI;

public class NativeFunctionsiOS : NativeFunctions
{
    public NativeCloudManager cloudManager;

    #region iOSIntegration

    /// <summary>
    /// Same registration order as Android: set the iOS slot, then call CheckPlatform so
    /// activeNative points here.
    /// </summary>
    private void Awake()
    {
        NativeFunctionsManager.iOS = this;
        NativeFunctionsManager.CheckPlatform();
    }

    /// <summary>
    /// Creates the cloud manager on the first call and reuses it afterwards. iCloudConnector
    /// reaches it through this component's cloudManager field.
    /// </summary>
    public void ConnectToCloud()
    {
        if(cloudManager == null)
        {
            cloudManager = this.gameObject.AddComponent<NativeCloudManager>();
        }

        cloudManager.ConnectToCloud();
    }
    #endregion

    #region PublicMethods

    public override void ShowToast(string message)
    {
    }

    public override void OpenShopShowApp(string identifier)
    {
    }

    public override void OpenShopShowPub(string identifier)
    {
    }

    public override void ShowAlert(string title, string message)
    {
    }

    public override void ShowAlert(string title, string message, string[] buttons)
    {
    }

    public override void CheckInternetConnectivity(PluginResponse fct)
    {
    }

    public override void GetProductIDDetails(PluginResponse fct, string productID)
    {
        // Only stores the callback so a later InternPluginResponse can reach it. No native request
        // is issued here.
        SetPluginResponse(fct);
    }

    public override void BuyProduct(PluginResponse fct, string productID)
    {
        SetPluginResponse(fct);
    }

    public override void ConsumeProduct(PluginResponse fct, string productID)
    {
        SetPluginResponse(fct);
    }

    public override void GetProductInfos(PluginResponse fct)
    {
        SetPluginResponse(fct);
    }

    public override void SocialShare(string text, string filePath = "")
    {
    }

    public override void ConnectToGameCenter()
    {

    }

    public override void InitializeBillingConnection()
    {

    }

    public override void SetAchievement(string identifier, double progress)
    {
        // The manager calls this only once Social.localUser is authenticated.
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

    public override void SetAlarm()
    {
    }

    public override void SetNotification(string text, string title = "")
    {
    }

    public override void SetNotificationWithIcon(string text, string icon_name, string title = "")
    {
    }

    #endregion
}
