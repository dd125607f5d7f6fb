/*
 * Exposes NativeFunctionsManager features as public methods that take a string or an InputField.
 * Each method that expects a reply passes one of the response methods below as a delegate, and
 * that method writes the native reply into the text label.
 */
using UnityEngine;
using UnityEngine.UI;

public class NativeConnector : MonoBehaviour 
{
    public Text text;
    public Texture sharePicture;
    public string leaderboard = "LEADERBOARD_ID";

    public void ShowToast(string message)
    {
        NativeFunctionsManager.ShowToast(message);
    }

    public void OpenShopShowApp(string identifier)
    {
        NativeFunctionsManager.OpenShopShowApp(identifier);
    }

    public void OpenShopShowPub(string identifier)
    {
        NativeFunctionsManager.OpenShopShowPub(identifier);
    }

    public void ShowAlert(string message)
    {
        NativeFunctionsManager.ShowAlert("Mein Titel", message);
    }

    public void ShowAlertSpecial(string message)
    {
        // The manager overload without a button list supplies {"No", "Yes"}. Response receives the
        // id of the pressed button.
        NativeFunctionsManager.ShowAlert("Mein Titel", message, new NativeFunctions.AlertResponse(Response));
    }

	public void Response(string id)
    {
        text.text = "Button #" + id + " gedrückt";
    }

	public void CheckInternetConnectivity(string id)
    {
        // Checked receives the native connectivity reply and shows it as it is.
        NativeFunctionsManager.CheckInternetConnectivity(new NativeFunctions.PluginResponse(Checked));
    }

    public void Checked(string id)
    {
        text.text = "Internet verbunden? " + id;
    }

    public void GetProductDetails(InputField text)
    {
        Debug.Log("HitBilling00");
        // The InputField text is used as the product ID, and the reply goes to BillingResponse.
        NativeFunctionsManager.GetProductIDDetails(new NativeFunctions.PluginResponse(BillingResponse), text.text);
    }

    public void BillingResponse(string data)
    {
        text.text = data;
    }

    public void BuyProduct(InputField text)
    {
        // The InputField text is the product ID, and BuyResponse handles the reply.
        NativeFunctionsManager.BuyProduct(new NativeFunctions.PluginResponse(BuyResponse), text.text);
    }

    public void BuyResponse(string data)
    {
        // Only the exact string "1" counts as success. Any other reply, including an empty one,
        // shows the error message.
        if(data == "1")
        {
            text.text = "Product bought!";
        }
        else
        {
            text.text = "Error while buying!";
        }
    }

    public void ConsumeProduct(InputField text)
    {
        NativeFunctionsManager.ConsumeProduct(new NativeFunctions.PluginResponse(ConsumeResponse), text.text);
    }

    public void ConsumeResponse(string data)
    {
        text.text = "Product consumed ?: " + data;
    }

    public void GetProductInfos()
    {
        NativeFunctionsManager.GetProductInfos(new NativeFunctions.PluginResponse(InfoResponse));
    }

    public void InfoResponse(string data)
    {
        text.text = "Bought products: " + data;
    }

    public void SocialShare(string text)
    {
        // The empty file path selects the text-only share branch of the Android implementation.
        NativeFunctionsManager.SocialShare(text, string.Empty);
    }

    public void PlayServicesConnect()
    {
        NativeFunctionsManager.ConnectToGameCenter();
    }

    public void SetAchievement(InputField text)
    {
        string ID = string.Empty;

        // Input "1" to "5" maps to the matching achievement ID. Any other text, such as "6",
        // leaves ID as string.Empty, and that value is still passed on.
        switch(text.text)
        {
            case "1":
                ID = "ACHIEVEMENT_ID_1";
                break;
            case "2":
                ID = "ACHIEVEMENT_ID_2";
                break;
            case "3":
                ID = "ACHIEVEMENT_ID_3";
                break;
            case "4":
                ID = "ACHIEVEMENT_ID_4";
                break;
            case "5":
                ID = "ACHIEVEMENT_ID_5";
                break;
        }
        // Social.ReportProgress takes a percentage, so 100 marks the achievement as complete. The
        // manager forwards this only when the local user is authenticated.
        NativeFunctionsManager.SetAchievement(ID, 100);
    }

    public void SetLeaderboard(InputField text)
    {
        int points;
        // Text that is not an integer, such as "12a", fails TryParse and nothing is reported.
        // "250" reports 250 points to the leaderboard ID held in the field.
        if(int.TryParse(text.text, out points))
            NativeFunctionsManager.SetLeaderboard(leaderboard, points);
    }

    public void ShowAchievements()
    {
        NativeFunctionsManager.ShowAchievements();
    }

    public void ShowLeaderboard()
    {
        NativeFunctionsManager.ShowLeaderboard();
    }
}
