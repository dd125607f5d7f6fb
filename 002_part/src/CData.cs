using UnityEngine;
using System.Collections;

// Plattform- und Dienst-Verbindungen (Interface, Werbung, Stores), beim Start von Loading eingerichtet.
public class CData {
	public static InterfaceManager interfaceManager;	// setzt InterfaceManager.Awake
	public static UpsightManager upsightManager;
	public static bool enableEditorBreak;				// Screenplay-Befehl EditorBreak nur im Editor wirksam

	public static void Initialize() {
		if (upsightManager == null) upsightManager = new UpsightManager();
		enableEditorBreak = Application.isEditor;
	}

	public static void ShowAppStore(string id) {
		Application.OpenURL("https://itunes.apple.com/app/id" + id);
	}

	public static void ShowGooglePlay(string id) {
		if (Application.platform == RuntimePlatform.Android)
			NativeFunctionsManager.OpenShopShowApp(id);
		else
			Application.OpenURL("https://play.google.com/store/apps/details?id=" + id);
	}
}

// Der Werbedienst wird nicht nachgebaut: die Anfrage eines Platzes wird nur protokolliert.
public class UpsightManager {
	public virtual void SendContentRequest(string placement) {
		Debug.Log("Upsight content request: " + placement);
	}
}
