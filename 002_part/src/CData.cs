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
		// Bildschirm: Anteil der Breite, den ein 4:3-Bild nutzt, Skalierung zur Referenzhöhe 768, Interface daneben bei breiteren Bildschirmen
		GUI_ScaleAndPositionMain.widthPercentUsedInSafeFrame = Mathf.Min(1f, Screen.height * 4f / 3f / Screen.width);
		Data.scaleFactor = Screen.height / 768f;
		Data.usedAspectRatioMode = GUI_ScaleAndPositionMain.widthPercentUsedInSafeFrame < 1f ? AspectRatioMode.InterfaceOnSide : AspectRatioMode.Full4_3;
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
