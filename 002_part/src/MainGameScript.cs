using UnityEngine;
using System.Collections;

// Hauptskript auf "Main" (Ebene "Game"): haelt den Spielzustand der Szene, startet das Hauptmenue
// und steuert Text, Tooltip, Interface, Video-Pause und die benannten Timer.
public class MainGameScript : MonoBehaviour {

	public Interpreter interpreter;
	public Inventory inventory;

	public GameObject Player;
	public Transform[] PlayerPositions = new Transform[4];
	public int[] PlayerScenes = new int[4];
	public int currentPlayerIndex;

	public Camera Cam2D;
	public Camera Cam3D;
	public GameObject defaultWayPoint;
	public bool sceneIsCloseUp;

	public bool blockInput;
	public bool playMode;
	public bool click;
	public bool interact;
	public GameObject interactableObject;
	public int cur2DObj = -1;
	public bool inDialogState;
	public bool inInventory;
	public bool invVisible;
	public bool InvAlwaysVisible;
	public int InventoryActionHeight;
	public bool TooltipTopAlwaysVisible;
	public bool touchButtonsSet;
	public bool TabletTouchControl;
	public touchFeedbacks touchFeedbackState;
	public int autoSaveState;

	public GameObject interfacePanel;
	public GameObject sceneFadePlane;
	public AudioSource audioSource;
	public GameObject autoSavePanel;
	public GameObject dialogSystem;
	public GameObject pauseButton;
	public GameObject playButton;
	public GameObject videoPauseMenu;
	public GameObject GuiCursor;
	public GameObject tooltip;
	public GameObject textPanel;
	public GameObject speakerText;
	public GameObject touchButtons;
	public GameObject video;

	public bool videoPlaying;
	public bool videoIsPaused;

	public virtual void Awake() {
		// Set in Awake, so other scripts can reach this instance from their own Start.
		Data.MGS = this;
		// Die Ebene "Game" bleibt ueber alle Szenen bestehen
		DontDestroyOnLoad(this.transform.root.gameObject);
		for (int i = 0; i < PlayerPositions.Length; i++) {
			// Empty slots get a child transform, so SavePlayerInfos can always write into them.
			if (PlayerPositions[i] == null) {
				PlayerPositions[i] = new GameObject("PlayerPosition" + i).transform;
				PlayerPositions[i].parent = this.transform;
			}
		}
	}

	public virtual void Start() {
		interpreter = (Interpreter)GameObject.Find("PanelInventory").GetComponent(typeof(Interpreter));
		inventory = (Inventory)GameObject.Find("PanelInventory").GetComponent(typeof(Inventory));
		// erste Szene des Drehbuchs: das Hauptmenue
		((Loading)GameObject.Find("Loading").GetComponent(typeof(Loading))).SetLoadTimer(Data.menuScene.ToString());
	}

	// Ab dieser Druckdauer (Sekunden) ist ein Klick "Ansehen" statt "Benutzen"
	public float lookHoldTime = 0.5f;
	public float pressTime = -1;
	public bool pressedDuringLine;
	public cursorStates cursorState = cursorStates.normal;

	public virtual void Update() {
		if (Data.timersActive) UpdateTimers();
		if (videoPlaying && !videoIsPaused) UpdateSubtitles();
		// autoSave(): gespeichert wird, waehrend autoSavePanel zu sehen ist, danach laeuft das Skript weiter
		if (autoSaveState == 1) {
			// Clearing the state first makes each request save only once.
			autoSaveState = 0;
			Data.autoSave = Data.GetSaveGame();
			PlayerPrefs.SetString("autoSave", Data.autoSave);
			PlayerPrefs.Save();
			interpreter.AfterAutoSave();
		}
		// pressTime measures how long the button is held, and -1 means no press is in progress.
		// pressedDuringLine records whether a text line was already running when the press began.
		if (Input.GetMouseButtonDown(0)) { pressTime = 0; pressedDuringLine = interpreter.timer2 > 0; }
		else if (pressTime >= 0) pressTime += Time.deltaTime;
		// das gedrückte 2D-Objekt (Puzzle, Lock)
		GameObject pressed;
		// The pressed object is fixed at press time. It is -1 when input is not free or nothing is
		// hit.
		if (Input.GetMouseButtonDown(0)) cur2DObj = InputFree() ? ObjectAt(Input.mousePosition, out pressed) : -1;
		if (Input.GetMouseButtonUp(0)) {
			// Holding for at least lookHoldTime (0.5 s by default) turns the release into Look
			// instead of Use.
			bool look = pressTime >= lookHoldTime;
			pressTime = -1;
			// Order matters. A pending input request takes the release first, then ending the
			// current text line, and only then a normal scene click.
			if (interpreter.waitForInput) interpreter.ReportInput();
			else if (!Data.clickRecognized && interpreter.timer2 > 0 && pressedDuringLine) EndTextLine();
			else if (!Data.clickRecognized && InputFree()) Click(Input.mousePosition, look);
		}
	}

	// Klick waehrend einer Textzeile: die Sprache verstummt, die Zeile endet wie nach Ablauf von timer2
	public virtual void EndTextLine() {
		interpreter.aSource.Stop();
		interpreter.timer2 = 0;
	}

	public virtual void LateUpdate() {
		// LateUpdate runs after every Update, so clickRecognized suppresses clicks only within the
		// same frame.
		Data.clickRecognized = false;
	}

	public virtual bool InputFree() {
		// im Spiel nimmt bei offenem Menue oder Tagebuch kein Raumobjekt Klicks an, im Dialog nur die Optionen (Click)
		if (Data.menu) return !Data.blockMenuInput && Data.currentSceneIndex == Data.menuScene;
		// && binds before ||, so an open dialog always allows input, whatever blockInput and
		// playMode are.
		return !blockInput && playMode && !inDialogState && Data.interpreterWork || inDialogState;
	}

	// Szenenobjekt unter dem Zeiger: zuerst GUI-Objekte, dann Collider durch die aktuelle Kamera
	public virtual int ObjectAt(Vector3 pos, out GameObject hit) {
		// The list is walked from the end, so the last added GUI object wins where objects
		// overlap.
		for (int i = Data.aSceneObj.length - 1; i >= 0; i--) {
			GameObject go = Data.aSceneObj[i] as GameObject;
			if (go != null && go.activeInHierarchy && go.guiTexture != null && go.guiTexture.enabled && go.guiTexture.HitTest(pos)) {
				hit = go;
				return (int)Data.aSceneIndex[i];
			}
		}
		hit = null;
		Camera cam = Data.aCams[Data.curCam];
		RaycastHit rayHit;
		if (cam != null && Physics.Raycast(cam.ScreenPointToRay(pos), out rayHit)) {
			// The collider's name must be a row number listed in aSceneIndex. A non-numeric name
			// looks up -1.
			int row = Data.aSceneIndex.IndexOf(int.TryParse(rayHit.collider.gameObject.name, out row) ? row : -1);
			if (row >= 0) {
				hit = rayHit.collider.gameObject;
				return (int)Data.aSceneIndex[row];
			}
		}
		return -1;
	}

	public virtual void Click(Vector3 pos, bool look) {
		GameObject go = null;
		// While the large inventory is open, clicks never reach scene objects.
		int row = inInventory ? -1 : ObjectAt(pos, out go);
		// With an item on the pointer, every click is a combine attempt. A click on nothing just
		// clears the pointer.
		if (Data.curIconOnMouse != -1) {
			Combine(Data.curIconOnMouse, InvIconAt(pos, row));
			return;
		}
		// During a dialog, only objects that are among the dialog options react.
		if (row < 0 || inDialogState && System.Array.IndexOf(dialogSystem.GetComponent<DialogSystem>().options, go) < 0) return;
		// An empty or null flag column means Everything.
		Flags flag = Data.aObj[row, (int)ObjColumns.flag] == null || Data.aObj[row, (int)ObjColumns.flag].Trim() == "" ? Flags.Everything : (Flags)int.Parse(Data.aObj[row, (int)ObjColumns.flag]);
		if (flag == Flags.Nothing || flag == Flags.OnlyTooltip) return;
		if (look && flag == Flags.NoLookat || !look && flag == Flags.NoInteraction) return;
		Interact(row, go, look);
	}

	// Benutzen (Spalte 13) oder Ansehen (Spalte 11): der Spieler geht hin (Spalte 4), schaut (Spalte 5), Animation (Spalte 7)
	public virtual void Interact(int row, GameObject go, bool look) {
		interactableObject = go;
		Data.actionSave = row;
		cursorState = look ? cursorStates.look : cursorStates.interact;
		int col = look ? (int)ObjColumns.look : (int)ObjColumns.interact;
		WalkFlags walk = Data.aObj[row, (int)ObjColumns.flag2] == null || Data.aObj[row, (int)ObjColumns.flag2].Trim() == "" ? WalkFlags.Walk : (WalkFlags)int.Parse(Data.aObj[row, (int)ObjColumns.flag2]);
		// An empty walk column means Walk. NoLook walks only for Use, and NoInteract walks only
		// for Look.
		bool walks = walk == WalkFlags.Walk || walk == WalkFlags.NoLook && !look || walk == WalkFlags.NoInteract && look;
		// Without a player, in a close-up, in a menu or in a dialog, the action runs at once
		// without walking.
		if (Player == null || sceneIsCloseUp || Data.menu || inDialogState) {
			interpreter.SetAction(row, col);
			return;
		}
		PlayerMovement pm = (PlayerMovement)Player.GetComponent(typeof(PlayerMovement));
		// A missing waypoint or look-at object falls back to the clicked object.
		GameObject walkTo = GameObject.Find(Data.aObj[row, (int)ObjColumns.waypoint] ?? "") ?? go;
		GameObject lookAt = GameObject.Find(Data.aObj[row, (int)ObjColumns.lookat_point] ?? "") ?? go;
		BlockPlayerInput(true);
		if (look) {
			if (walks) pm.LookObj(walkTo, lookAt); else pm.LookTurn(lookAt, true);
		} else if (!walks) {
			pm.ActionObjWithoutWalk(lookAt);
		} else if (Data.aObj[row, (int)ObjColumns.actionAni] != null && Data.aObj[row, (int)ObjColumns.actionAni].Trim() != "") {
			pm.ActionObj(walkTo, lookAt, row);
		} else {
			pm.ActionObjWithoutAni(walkTo, lookAt);
		}
	}

	// Inventarsymbol (Name "!" + Zeile) unter dem Zeiger, sonst das Szenenobjekt row
	public virtual int InvIconAt(Vector3 pos, int row) {
		if (inventory.aInventory == null) return row;
		foreach (object o in inventory.aInventory) {
			GameObject icon = o as GameObject;
			// Icon names are '!' followed by the script row, so the first character is skipped.
			if (icon != null && icon.activeInHierarchy && icon.guiTexture.HitTest(pos)) return int.Parse(icon.name.Substring(1));
		}
		return row;
	}

	// Gegenstand am Zeiger auf ein Objekt oder einen anderen Gegenstand: die Kombinationszeile des Paares ausfuehren
	// (Interpreter: index = Gegenstand, indUnder = Ziel, indKombi = Zeile); danach ist der Zeiger wieder leer
	public virtual void Combine(int item, int target) {
		// The item-then-target pair is tried first, then the reverse. Dropping an item on itself
		// or on nothing never combines.
		int kombi = target < 0 || target == item ? -1 : KombiRow(item, target);
		if (kombi < 0 && target >= 0 && target != item) kombi = KombiRow(target, item);
		// The pointer is cleared whether or not a combination is found.
		Data.curIconOnMouse = -1;
		Data.curIndexOnMouse = -1;
		if (kombi >= 0) interpreter.SetAction(item, target, kombi, (int)ObjColumns.interact);
	}

	// Die Kombinationszeilen (Typ 20/21) folgen ihrem Objekt, Partner in Spalte 12; erlaubt, solange Spalte 3 leer ist (setFlag)
	public virtual int KombiRow(int obj, int partner) {
		// Only the type 20/21 rows directly after obj are scanned. The first row of any other type
		// ends the search.
		for (int x = obj + 1; x < Data.aObj.GetLength(0); x++) {
			if (Data.aObj[x, (int)ObjColumns.type] != "20" && Data.aObj[x, (int)ObjColumns.type] != "21") return -1;
			// A matching partner row with anything in column 3 blocks the combination, and the
			// search stops there.
			if (Data.aObj[x, (int)ObjColumns.kombi] == partner.ToString()) return (Data.aObj[x, 3] ?? "") == "" ? x : -1;
		}
		return -1;
	}

	// benannte Timer aus startTimer: herunterzaehlen, bei Ablauf das Skript des Timers ausfuehren
	public virtual void UpdateTimers() {
		// Going backwards lets RemoveAt run without skipping the next timer. Timers appended by a
		// script are not processed this frame.
		for (int i = Data.timer.length - 1; i >= 0; i--) {
			// Timers are stored as invariant-culture strings, so a comma-decimal locale does not
			// break the parsing.
			float rest = float.Parse(Data.timer[i].ToString(), System.Globalization.CultureInfo.InvariantCulture) - Time.deltaTime;
			if (rest > 0) {
				Data.timer[i] = rest.ToString(System.Globalization.CultureInfo.InvariantCulture);
				continue;
			}
			string name = (string)Data.timerName[i];
			// The timer is removed before its script runs, so the script can start a new timer
			// with the same name.
			Data.timer.RemoveAt(i);
			Data.timerName.RemoveAt(i);
			runTimerFunction(name);
		}
		// Once empty, timers are only checked again after something sets timersActive.
		if (Data.timer.length == 0) Data.timersActive = false;
	}

	public virtual void runTimerFunction(string name) {
		// This assumes 16 columns per row. For example, 1600 cells give 100 rows.
		int objLength = UnityScript.Lang.Extensions.get_length(Data.aObj) / 16;
		// Only rows after Data.timersArray are searched, and the first row with that name wins.
		for (int i = Data.timersArray + 1; i < objLength; i++) {
			if (Data.aObj[i, 1] == name) {
				interpreter.SetAction(i, (int)ObjColumns.interact);
				return;
			}
		}
		print("Timer ohne Skript: " + name);
	}

	// Spieler, Kameras, Defaultpunkt der geladenen Szene
	public virtual void GetSceneComponents(int scene) {
		PlayerMovement pm = (PlayerMovement)FindObjectOfType(typeof(PlayerMovement));
		Player = pm != null ? pm.gameObject : null;
		// A scene without a PlayerMovement counts as a close-up.
		sceneIsCloseUp = Player == null;
		// Both camera fields point to the same camera, aCams[0].
		Cam2D = Data.aCams[0];
		Cam3D = Data.aCams[0];
		defaultWayPoint = null;
		GameObject infos = GameObject.Find("SceneInfos");
		if (infos != null) {
			foreach (Transform child in infos.transform) {
				// The default waypoint is the first SceneInfos child whose name starts with "p".
				if (child.name.StartsWith("p")) {
					defaultWayPoint = child.gameObject;
					break;
				}
			}
		}
	}

	public virtual void SetPlayerPosition(string wayPoint) {
		SetPlayerPosition(wayPoint, false);
	}

	public virtual void SetPlayerPosition(string wayPoint, bool fromLoad) {
		// Waypoints are named "p" followed by the id. With an unknown id or no player, nothing
		// changes.
		GameObject point = GameObject.Find("p" + wayPoint);
		if (Player == null || point == null) return;
		Player.transform.position = point.transform.position;
		Player.transform.rotation = point.transform.rotation;
		// Clearing the navigation path stops the player from walking on from the old spot.
		ResetWalkMeshes();
	}

	public virtual void SetPlayerPosition2(float x, float y, float z) {
		if (Player == null) return;
		Player.transform.position = new Vector3(x, y, z);
		ResetWalkMeshes();
	}

	// ",x,y,z,drehung" - haengt an den Szenenindex im Stack
	public virtual string GetPlayerPosition2() {
		if (Player == null) return "";
		Vector3 p = Player.transform.position;
		System.Globalization.CultureInfo c = System.Globalization.CultureInfo.InvariantCulture;
		// Invariant culture keeps '.' as the decimal mark, so commas stay unambiguous as field
		// separators.
		return "," + p.x.ToString(c) + "," + p.y.ToString(c) + "," + p.z.ToString(c) + "," + Player.transform.eulerAngles.y.ToString(c);
	}

	public virtual void SetPlayer(string index) {
		currentPlayerIndex = int.Parse(index);
	}

	public virtual void SavePlayerInfos() {
		// currentPlayerIndex must lie within the four slots, 0 to 3.
		PlayerScenes[currentPlayerIndex] = Data.currentSceneIndex;
		if (Player != null) {
			PlayerPositions[currentPlayerIndex].localPosition = Player.transform.localPosition;
			PlayerPositions[currentPlayerIndex].localEulerAngles = Player.transform.localEulerAngles;
		}
	}

	public virtual void ScrollJumpToPlayer() {
		ScrollCamera scroll = Cam2D != null ? (ScrollCamera)Cam2D.GetComponent(typeof(ScrollCamera)) : null;
		if (scroll != null && Player != null) {
			Vector3 pos = Cam2D.transform.position;
			pos.x = Player.transform.position.x;
			Cam2D.transform.position = pos;
		}
	}

	public virtual void ResetWalkMeshes() {
		if (Player == null) return;
		PlayerMovement pm = (PlayerMovement)Player.GetComponent(typeof(PlayerMovement));
		if (pm != null && pm.navAgent != null) pm.navAgent.ResetPath();
	}

	public virtual void SceneFadeIn() {
		if (sceneFadePlane != null) ((SceneFadeScript)sceneFadePlane.GetComponent(typeof(SceneFadeScript))).hide();
	}

	public virtual void SceneFadeOut() {
		if (sceneFadePlane != null) ((SceneFadeScript)sceneFadePlane.GetComponent(typeof(SceneFadeScript))).show();
	}

	public virtual IEnumerator WaitSomeTime(int seconds) {
		yield return new WaitForSeconds(seconds);
	}

	public virtual void BlockPlayerInput(bool block) {
		blockInput = block;
		// After this call, blockInput and playMode are always opposite.
		playMode = !block;
		// wieder im Spiel: was ein Text (Buttons), ein Dialog oder das Tagebuch (Main) ausgeblendet hat, kommt zurueck
		InterfaceManager.HideStage stage = CData.interfaceManager.activeStage;
		if (!block && (stage == InterfaceManager.HideStage.Buttons || stage == InterfaceManager.HideStage.Main)) CData.interfaceManager.Show();
	}

	// zurueck ins Spiel nach Spielmenue oder Tagebuch: die Zeit laeuft, Eingabe, Tooltip und Interface sind wieder da
	public virtual void ResumePlay() {
		Time.timeScale = 1;
		Data.menu = false;
		TooltipTopAlwaysVisible = true;
		showTooltip();
		BlockPlayerInput(false);
		CData.interfaceManager.Show();
	}

	public virtual void hideTouchButtons() {
		if (touchButtons != null) touchButtons.SetActive(false);
		touchButtonsSet = false;
	}

	public virtual void showTooltip() {
		if (tooltip != null) tooltip.SetActive(true);
	}

	public virtual void hideTooltip() {
		if (tooltip != null) tooltip.SetActive(false);
	}

	public virtual void SetPanelText(string text) {
		SetPanelText(text, "");
	}

	public virtual void SetPanelText(string text, string speaker) {
		if (textPanel != null) textPanel.guiText.text = text;
		if (speakerText != null) speakerText.guiText.text = speaker;
	}

	public virtual void ResetPanelText() {
		SetPanelText("", "");
		if (interpreter != null && interpreter.goText != null) interpreter.goText.guiText.text = "";
		// der Sprecher der Zeile (Interpreter.SetPanelText) wechselt zu seiner Sprechende-Animation
		if (interpreter != null && interpreter.speakingCharacter != null) {
			SetCharacterAnimations speaker = (SetCharacterAnimations)interpreter.speakingCharacter.GetComponent(typeof(SetCharacterAnimations));
			// A blank speakEndAnimation plays nothing, but the speaker is still cleared.
			if (speaker.speakEndAnimation.Trim() != "") interpreter.speakingCharacter.animation.Play(speaker.speakEndAnimation);
			interpreter.speakingCharacter = null;
		}
		// die Inventarleiste, die die Textzeile verdeckt hat (Interpreter.SetPanelText), kommt wieder
		if (invVisible && !inventory.largeInventory) inventory.showInventory();
	}

	public virtual void InterfaceShow(bool show) {
		if (interfacePanel != null) interfacePanel.SetActive(show);
	}

	public virtual void HideInterface() {
		CData.interfaceManager.Hide(InterfaceManager.HideStage.Buttons);
	}

	public virtual void HideInterfaceFull() {
		CData.interfaceManager.Hide(InterfaceManager.HideStage.Everything, true);
	}

	public virtual void showInventory() {
		invVisible = true;
		inInventory = inventory.largeInventory;
		inventory.SetInv();
		inventory.showInventory();
	}

	public virtual void hideInventory() {
		inventory.hideInventory();
		invVisible = false;
		inInventory = false;
	}

	public virtual void LoadOptions() {
		interpreter.loadSoundOptions();
	}

	// Zeile des laufenden Dialogs; startDialog(quick) (-1) setzt ihn fort
	public int dialogRow = -1;

	public virtual void StartDialog(int row) {
		inDialogState = true;
		// A negative row keeps the previous dialogRow, so the last dialog resumes.
		if (row > -1) dialogRow = row;
		ResetDialog();
	}

	// die Optionen: Zeilen vom Typ 6 nach der Dialogzeile mit Spalte 3 "true", bis zur Zeile vom Typ 7
	public virtual void ResetDialog() {
		System.Collections.Generic.List<int> options = new System.Collections.Generic.List<int>();
		// The scan stops at the first type 7 row or at the end of the table. Only type 6 rows
		// whose active column is "true" become options.
		for (int i = dialogRow + 1; i < Data.aObj.GetLength(0) && Data.aObj[i, (int)ObjColumns.type] != "7"; i++)
			if (Data.aObj[i, (int)ObjColumns.type] == "6" && Data.aObj[i, (int)ObjColumns.active] == "true") options.Add(i);
		dialogSystem.GetComponent<DialogSystem>().Show(options.ToArray());
	}

	public virtual void EndDialog() {
		inDialogState = false;
		if (dialogSystem != null) dialogSystem.GetComponent<DialogSystem>().Hide();
		BlockPlayerInput(false);
		CData.interfaceManager.Show();
	}

	// playVideo: Videoebene zeigen, Interface weg, Pause-Knopf an; die Laufzeit der Untertitel beginnt
	public float videoTime;

	public virtual void ShowVideo() {
		video.SetActive(true);
		videoTime = 0;
		HideInterfaceFull();
		if (pauseButton != null) pauseButton.SetActive(true);
	}

	// Untertitel (getSubtitles) zur Laufzeit des Videos: Zeiten "von-bis" in Sekunden
	public virtual void UpdateSubtitles() {
		videoTime += Time.deltaTime;
		if (!Data.videoSubtitlesShowing || !Data.subtitles) return;
		// Texts and names are '$'-separated lists, aligned by index with the rows of
		// subtitlesTimes.
		string[] texts = Data.subtitlesTexts.Split('$');
		string[] names = Data.subtitlesNames.Split('$');
		string text = "";
		string speaker = "";
		System.Globalization.CultureInfo c = System.Globalization.CultureInfo.InvariantCulture;
		for (int i = 0; i < texts.Length; i++) {
			// The start time is inclusive and the end time exclusive. Where intervals overlap, the
			// later entry wins.
			if (videoTime >= float.Parse(Data.subtitlesTimes[i, 0], c) && videoTime < float.Parse(Data.subtitlesTimes[i, 1], c)) {
				text = texts[i];
				// The speaker key is the part of the name before '/'. An unknown speaker shows the
				// raw name.
				Character ch = (Character)GetComponent<SpeakerColors>().tempSpeakerTable[names[i].Split('/')[0]];
				speaker = ch != null ? ch.displayName : names[i];
			}
		}
		SetPanelText(text, speaker);
	}

	public virtual void StopVideo() {
		videoPlaying = false;
		// Unpausing first restores timeScale 1 and the pause buttons before the video closes.
		if (videoIsPaused) DePause();
		if (video != null) video.SetActive(false);
		interpreter.videoSound.Stop();
		interpreter.videoTimer = -1;
		Data.videoSubtitlesShowing = false;
		Data.subtitlesTexts = "";
		Data.subtitlesNames = "";
		SetPanelText("", "");
		HidePauseButtons();
		if (!Data.menu) CData.interfaceManager.Show();
	}

	public virtual void Pause() {
		videoIsPaused = true;
		// With timeScale 0, deltaTime is 0, so the named timers stop counting as well.
		Time.timeScale = 0;
		interpreter.Pause(true);
		interpreter.videoSound.Pause();
		if (pauseButton != null) pauseButton.SetActive(false);
		if (playButton != null) playButton.SetActive(true);
		if (videoPauseMenu != null) videoPauseMenu.SetActive(true);
	}

	public virtual void DePause() {
		videoIsPaused = false;
		Time.timeScale = 1;
		interpreter.Pause(false);
		interpreter.videoSound.UnPause();
		if (playButton != null) playButton.SetActive(false);
		// The pause button comes back only while a video is still playing.
		if (pauseButton != null) pauseButton.SetActive(videoPlaying);
		if (videoPauseMenu != null) videoPauseMenu.SetActive(false);
	}

	public virtual void continueVideo() {
		DePause();
	}

	public virtual void HidePauseButtons() {
		if (pauseButton != null) pauseButton.SetActive(false);
		if (playButton != null) playButton.SetActive(false);
	}

	public virtual void DeactivateTimeout() {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	public virtual void ResetGUIMouseOver() {
		cur2DObj = -1;
		touchFeedbackState = touchFeedbacks.hide;
	}

	public virtual void setNewGuiMouseOver(int index) {
		cur2DObj = index;
		touchFeedbackState = touchFeedbacks.mouseOver;
	}

	// Beruehrungs-Rueckmeldung (Tooltip und Touch-Buttons) ausblenden
	public virtual void HideFeedback() {
		hideTooltip();
		hideTouchButtons();
	}

	// rating(): nativer Dialog mit Titel|Text der Zeile "rating"; jede Antwort beendet das Fragen, "Ja" oeffnet die Store-Seite
	public virtual void RatingRequest() {
		if (NativeFunctionsManager.activeNative == null) return;
		string[] t = { "", "" };
		for (int i = 0; i < Data.aObj.GetLength(0); i++)
			if (Data.aObj[i, 1] == "rating") t = (Data.aText[i] + "|").Split('|');
		NativeFunctionsManager.ShowAlert(t[0], t[1], RatingResponse);
	}

	public virtual void RatingResponse(string id) {
		Data.askRating = false;
		PlayerPrefs.SetInt("askRating", 0);
		PlayerPrefs.Save();
		// Only answer id "1" opens the store page. Any answer stops further rating requests.
		if (id == "1") CData.ShowGooglePlay(Application.identifier);
	}

	public virtual void GoToMainMenu() {
		interpreter.LoadScene(Data.menuScene + ",false", true);
	}

	public virtual void LoadAutoSave() {
		Data.LoadSaveGame(Data.autoSave);
	}
}
