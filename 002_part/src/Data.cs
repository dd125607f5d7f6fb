using UnityEngine;
using System.Collections;
using UnityScript.Lang;

// Globaler Spielzustand.
public class Data {
	// --- Screenplay ---
	public static string[,] aObj;				// Zeilen des Screenplays, 16 Spalten
	public static string[,] aObjBackUp;			// Stand beim ersten Menü-Laden (Neustart)
	public static string[] aDirectory;			// Zeile 0 des Screenplays
	public static string[] aText;				// Anzeigetext je Screenplay-Zeile, aktuelle Textsprache
	public static int menuScene;
	public static int currentSceneIndex;
	public static int stackIndex;
	public static int timersArray;
	public static int actionSave;
	public static string orderTemp = "";

	// --- Szene ---
	public static Array aSceneObj = new Array();
	public static Array aSceneIndex = new Array();
	public static Array aSceneObjWayPoints = new Array();
	public static Camera[] aCams = new Camera[10];
	public static int camCount;
	public static int curCam;
	public static int curCamSave;
	public static int camMove;
	public static int camMoveSave;
	public static Vector3 camRot;
	public static bool setPlayerPosition;
	public static bool walk;
	public static GameObject closeUpButton;
	public static bool closeUpButtonActive;

	// --- Ablauf / Eingabe ---
	public static MainGameScript MGS;			// setzt MainGameScript.Awake
	public static HighlightManager highlightManager;
	public static myiCloudManager iCloudManager;
	public static bool interpreterWork;
	public static bool sync;
	public static bool menu;
	public static bool firstMenuLoad = true;
	public static bool wantsToMenu;
	public static bool blockMenuInput;
	public static bool clickRecognized;
	public static int curIconOnMouse = -1;
	public static int curIndexOnMouse = -1;
	public static int activeSwitchButton = -1;
	public static bool cinema;
	public static bool cinemaAvailable;
	public static bool gameHelp;
	public static bool askRating;
	public static bool isIPhone;
	public static float scaleFactor = 1f;
	public static TouchLayouts touchLayout = TouchLayouts.CenterSmallButtons;
	public static AspectRatioMode usedAspectRatioMode = AspectRatioMode.Full4_3;

	// --- Timer (Screenplay-Befehle) ---
	public static Array timer = new Array();
	public static Array timerName = new Array();
	public static bool timersActive;

	// --- Video-Untertitel ---
	public static string subtitlesTexts = "";
	public static string subtitlesNames = "";
	public static string[,] subtitlesTimes;
	public static bool videoSubtitlesShowing;

	// --- Einstellungen / Fortschritt (PlayerPrefs) ---
	public static bool[] GameProgressArray = new bool[32];	// [1..] schalten die Kapitel-Buttons im Menü frei
	public static float musicStrength = 4;				// 0..5 (GUI_M_BarButton)
	public static float soundStrength = 4;				// 0..5
	public static bool subtitles = true;

	// --- Spielstände ---
	public static Array aSaveGames = new Array();		// je Eintrag ein String, Felder mit '|' getrennt
	public static string autoSave = "";

	// Beim Start nach dem Laden des Screenplays (Loading.Start)
	public static void Load() {
		isIPhone = Application.platform == RuntimePlatform.IPhonePlayer;
		askRating = PlayerPrefs.GetInt("askRating", 1) == 1;	// bis der Spieler die Bewertungsanfrage beantwortet hat
		LoadGameProperties(true);
		UpdateLocaData();
		aSaveGames = new Array();
		int count = PlayerPrefs.GetInt("saveGameCount", 0);
		for (int i = 0; i < count; i++) aSaveGames.Push(PlayerPrefs.GetString("saveGame" + i, ""));
		autoSave = PlayerPrefs.GetString("autoSave", "");
	}

	public static void SaveGameProperties() {
		string progress = "";
		for (int i = 0; i < GameProgressArray.Length; i++) progress += GameProgressArray[i] ? "1" : "0";
		PlayerPrefs.SetString("gameProgress", progress);
		PlayerPrefs.SetFloat("musicStrength", musicStrength);
		PlayerPrefs.SetFloat("soundStrength", soundStrength);
		PlayerPrefs.SetInt("subtitles", subtitles ? 1 : 0);
		PlayerPrefs.SetInt("textLanguage", (int)LocalizationManager.locaManager.GetContentLanguage("text"));
		PlayerPrefs.SetInt("speechLanguage", (int)LocalizationManager.locaManager.GetContentLanguage("speech"));
		PlayerPrefs.Save();
	}

	// loadLanguages: auch die gespeicherten Sprachen setzen (danach UpdateLocaData aufrufen)
	public static void LoadGameProperties(bool loadLanguages) {
		string progress = PlayerPrefs.GetString("gameProgress", "");
		for (int i = 0; i < GameProgressArray.Length; i++) GameProgressArray[i] = i < progress.Length && progress[i] == '1';
		musicStrength = Mathf.Clamp(PlayerPrefs.GetFloat("musicStrength", musicStrength), 0, 5);
		soundStrength = Mathf.Clamp(PlayerPrefs.GetFloat("soundStrength", soundStrength), 0, 5);
		subtitles = PlayerPrefs.GetInt("subtitles", subtitles ? 1 : 0) == 1;
		if (loadLanguages) {
			LocalizationManager loca = LocalizationManager.locaManager;
			if (PlayerPrefs.HasKey("textLanguage")) {
				LocaManagerEdit.Language text = (LocaManagerEdit.Language)PlayerPrefs.GetInt("textLanguage");
				loca.SetContentLanguage("text", text);
				loca.SetContentLanguage("graphic", text);
			}
			if (PlayerPrefs.HasKey("speechLanguage")) {
				LocaManagerEdit.Language speech = (LocaManagerEdit.Language)PlayerPrefs.GetInt("speechLanguage");
				if (loca.GetBundleReady(speech)) loca.SetContentLanguage("speech", speech);
			}
		}
	}

	// Textdatei: Resources/Localization/<Kürzel>/text.txt (UTF-8), eine Zeile je Screenplay-Zeile:
	// Zeile n der Datei = Data.aText[n] = Text zur Zeile aObj[n, *]. "\n" (Backslash n) im Text steht für einen Zeilenumbruch.
	// Zeilen jenseits des Dateiendes (oder ohne Datei) sind "".
	public static void UpdateLocaData() {
		string path = "Localization/" + LocalizationManager.locaManager.GetContentPath("text") + "/text";
		TextAsset file = Resources.Load(path) as TextAsset;
		string[] lines = file != null ? file.text.Split('\n') : new string[0];
		if (file == null) Debug.LogWarning("Keine Texttabelle unter Resources/" + path);
		int rows = aObj != null ? Mathf.Max(aObj.GetLength(0), lines.Length) : lines.Length;
		aText = new string[rows];
		for (int i = 0; i < rows; i++) aText[i] = i < lines.Length ? lines[i].TrimEnd('\r').Replace("\\n", "\n") : "";
	}

	public static void SetInterpreterWork(bool work) {
		interpreterWork = work;
	}

	// Der laufende Spielstand, Felder mit '|': 0 Szene und Position ("szene,x,y,z,drehung" für Loading.loadStart), 1 Datum,
	// 2 Szenenname, 3 Name, 4 Inventar, 5 Besitzer der Inventarobjekte, 6 Tagebuch, 7 Spieler, 8 Szene je Spieler,
	// 9 Spalte 3 jeder Screenplay-Zeile (mit Tab getrennt)
	public static string GetSaveGame() {
		string name = "";
		string[] values = new string[aObj.GetLength(0)];
		for (int i = 0; i < values.Length; i++) {
			values[i] = aObj[i, 3];
			if (aObj[i, 1] == "SaveGameName") name = aText[i];
		}
		MGS.SavePlayerInfos();
		return currentSceneIndex + MGS.GetPlayerPosition2() + "|" + System.DateTime.Now.ToString("dd.MM.yyyy HH:mm") + "|" + aText[currentSceneIndex]
			+ "|" + name + "|" + MGS.inventory.Save() + "|" + MGS.interpreter.Diary.GetSaves() + "|" + MGS.currentPlayerIndex
			+ "|" + string.Join(",", MGS.PlayerScenes) + "|" + string.Join("\t", values);
	}

	// Neuen Spielstand anlegen (GUI_NewSlotButton)
	public static void SaveFromNew() {
		SaveToSlot(aSaveGames.length);
	}

	// Spielstand "slot" mit dem laufenden Spiel überschreiben (SaveRequest), aSaveGames.length = neuer Slot
	public static void SaveToSlot(int slot) {
		if (slot == aSaveGames.length) aSaveGames.Push("");
		aSaveGames[slot] = GetSaveGame();
		PlayerPrefs.SetString("saveGame" + slot, (string)aSaveGames[slot]);
		PlayerPrefs.SetInt("saveGameCount", aSaveGames.length);
		PlayerPrefs.Save();
	}

	// Einen Spielstand (GetSaveGame) wiederherstellen und seine Szene an der gespeicherten Stelle betreten
	public static void LoadSaveGame(string save) {
		string[] f = save.Split('|');
		string[] values = f[9].Split('\t');
		for (int i = 0; i < values.Length; i++) aObj[i, 3] = values[i];
		MGS.inventory.Load(f[4], f[5]);
		MGS.interpreter.Diary.Load(f[6]);
		MGS.currentPlayerIndex = int.Parse(f[7]);
		string[] scenes = f[8].Split(',');
		for (int i = 0; i < scenes.Length; i++) MGS.PlayerScenes[i] = int.Parse(scenes[i]);
		// auch für Data.setPlayerPosition (Loading nimmt dann MGS.PlayerPositions)
		string[] pos = f[0].Split(',');
		if (pos.Length == 5) {
			System.Globalization.CultureInfo c = System.Globalization.CultureInfo.InvariantCulture;
			MGS.PlayerPositions[MGS.currentPlayerIndex].localPosition = new Vector3(float.Parse(pos[1], c), float.Parse(pos[2], c), float.Parse(pos[3], c));
			MGS.PlayerPositions[MGS.currentPlayerIndex].localEulerAngles = new Vector3(0, float.Parse(pos[4], c), 0);
		}
		MGS.interpreter.LoadScene(f[0], true);
	}
}
