/*
 * Static hub shared by the panel, message and connector components. It holds the settings loaded
 * once from Resources, the registered panel, button and objects to hide, and the language source.
 * OpenPanel and ClosePanel toggle these together.
 */
using UnityEngine;

public static class MoreAppsOverall
{
	public static GameObject openPanelButton;
	public static bool panelIsOpen;
	#region More Games

	public static MoreAppsInterface panelInterface;

	public static GameObject[] objectsToHideWhenOpen;

	public static MoreAppsData moreAppData; 
	public static MoreGamesConnector connector;
	#endregion More Games

    public static void Initialize()
    {
        if (moreAppData == null)
        {
            moreAppData = (MoreAppsData) Resources.Load("MoreAppsData");
        }
    }

	public static void OpenPanel(){
		panelIsOpen = true;
		HideEnterButton();
		// objectsToHideWhenOpen and openPanelButton come from MoreAppsInterface.Awake and must be
		// set before this runs.
		foreach (var obj in objectsToHideWhenOpen) {
			obj.SetActive(false);
		}
	}

	public static void ClosePanel(){
		panelIsOpen = false;
		ShowEnterButton();
		foreach (var obj in objectsToHideWhenOpen) {
			obj.SetActive(true);
		}
	}
    
    #region Buttons

	public static void ShowEnterButton(){
        openPanelButton.SetActive(true);
	}

	public static void HideEnterButton(){
        openPanelButton.SetActive(false);
    }
    #endregion Buttons

    public static void UpdateLanguage()
    {

		// Needs connector and panelInterface, registered by their Awake methods.
		string lang = connector.GetLanguage();
		Debug.Log ("[MORE APPS] Set Language to " + lang);
        panelInterface.SetLanguage(lang);
    }
}
