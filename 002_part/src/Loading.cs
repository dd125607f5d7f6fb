/*
 * Loader that survives scene changes. It reads the tab-separated screenplay table into Data.aObj,
 * finds the key rows (menu, global, currentScene, timers) and then loads the "Game" level. Later
 * scene changes go through SetLoadTimer, whose short countdown in Update starts the loadStart
 * coroutine. loadStart loads the Unity level named in the scene's row, binds each listed
 * GameObject to its row by renaming it to the row number, applies the row's visibility, sets up
 * cameras, places the player and hands control to the Interpreter. Start and waitFor2Sec share
 * loadComplete, so whichever finishes second removes the intro plane.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Loading: MonoBehaviour {

	public float speed = 40f;
	/// <summary>
	/// Handshake flag between Start and waitFor2Sec: the first to finish sets it, and the second
	/// sees it true and calls startGame.
	/// </summary>
	public bool loadComplete;
	public GameObject go;
	/// <summary>
	/// Row index of the loaded scene's Scene row found in loadStart, or -1 when no row matched the
	/// loaded level name.
	/// </summary>
	public int startOrder;

	public TextAsset myTextFile;

	public GameObject preDoor;
	public GameObject preLoupe;

	public MainGameScript MGS;

	public Inventory inventory;

	/// <summary>
	/// Row of the "global" entry, -1 until Start finds it; Start throws if it stays -1.
	/// SearchForGlobalObjects scans the rows after it.
	/// </summary>
	public int globalSceneIndex = -1;
	/// <summary>
	/// Row of the "currentScene" variable, searched from the global row onward; loadStart writes
	/// the new scene index into its values column.
	/// </summary>
	public int currentSceneIndex = -1;

	public virtual IEnumerator Start() {
		DontDestroyOnLoad(this);
		Data.iCloudManager = (myiCloudManager)this.gameObject.GetComponent(typeof(myiCloudManager));
		CData.Initialize();
		yield return this.StartCoroutine("LoadData");
		
		Data.Load();
		
		bool _game_found = false;
		bool _global_found = false;
		bool _menu_found = false;
		// aObj has 16 columns, so its total element count divided by 16 is the row count; for
		// example, 3200 elements give 200 rows.
		int objLength = UnityScript.Lang.Extensions.get_length(Data.aObj) / 16;
		// "MainMenu" sets Data.menuScene, and a later duplicate overwrites it; "global" sets
		// globalSceneIndex. The scan stops early only when a "Game" or "global" row is reached
		// after the other two names were already found.
		for (int i = 0; i<objLength; i++) {
			if (Data.aObj[i,1]  == "MainMenu")
			{
			    Data.menuScene = i;
			    _menu_found = true;
			}
			if (Data.aObj[i,1] == "Game") {
				if (_global_found && _menu_found) {
					break;
				}
				_game_found = true;
			}
				
			if (Data.aObj[i,1] == "global") {
				this.globalSceneIndex = i;
				if (_game_found && _menu_found) {
					break;
				}
				_global_found = true;				
			}

		}
		
		if (this.globalSceneIndex == -1) throw new System.Exception("Keine Szene namens 'Global' vorhanden!");
		// Suche currentSceneIndex
		int counter = 0;
		// Starts at the global row, so currentScene and timers must sit at or after it; the search
		// stops once two matches are counted.
		for (int i = this.globalSceneIndex; i	< objLength; i++) {
			if (Data.aObj[i, 1] == "currentScene") {
				this.currentSceneIndex = i;
				counter++;
			}
			if (Data.aObj[i, 1] == "timers") {
				Data.timersArray = i;
				counter++;
			}
			// Index gefunden -> Ende Suche
			if (counter == 2) {
				break;
			}
		}
		
		if (this.currentSceneIndex == -1) throw new System.Exception("Keine Variable \"currentScene\" in global vorhanden!");
		print("Loading Game complete");
		
		// If waitFor2Sec already set loadComplete, the intro is removed here; otherwise
		// waitFor2Sec removes it when it ends.
		if (this.loadComplete) this.startGame();
		AsyncOperation _myAsyncLoadLevel = UnityEngine.Application.LoadLevelAsync("Game");
		while (!(_myAsyncLoadLevel.isDone)) yield return _myAsyncLoadLevel;
		// Marks the Game level as loaded, so a later finish of waitFor2Sec calls startGame.
		this.loadComplete = true;
	}

	/// <summary>
	/// Row count of aObj, recomputed at each loadStart and used as the upper bound by
	/// SearchForGlobalObjects.
	/// </summary>
	public int objLength;
	
	/// <summary>
	/// Only a scratch out target for double.TryParse on the inventory icon column.
	/// </summary>
	public double check;
	
	
	/// <summary>
	/// Loads the scene described by para, a comma-separated list whose first field is the scene's
	/// row index; the number of fields decides how the player is placed further below.
	/// </summary>
	public virtual IEnumerator loadStart(string para) {
		LocalizationManager.ClearObjects();
	    string[] _splitArray = para.Split(","[0]);
		Data.currentSceneIndex = System.Convert.ToInt32(_splitArray[0]);
		// Unless the target row is the "Game" entry, the new index is stored as text in the values
		// column of the currentScene row.
		if (Data.aObj[Data.currentSceneIndex,1] != "Game") Data.aObj[this.currentSceneIndex, (int)ObjColumns.values] = _splitArray[0];
		
		// Data.sync stays false for the whole load and is set back to true at the end.
		Data.sync = false;
		
		if (Data.currentSceneIndex == Data.menuScene) Data.menu = true; else Data.menu = false;
        string _levelName = null;
        _levelName = Data.aObj[System.Convert.ToInt32(_splitArray[0]), 2];
        
        // Column 2 of the scene row holds the Unity level name; an empty name stops the load with
        // an exception.
        if (_levelName == string.Empty) throw new System.Exception("Der Szene wure keine Unity_Szene zugewiesen! Trage den namen im Online-Tool ein.");

		Data.closeUpButton = null;
		yield return Application.LoadLevelAsync(_levelName);
		Resources.UnloadUnusedAssets();

		
		// Components are looked up after the level load, so the references come from the newly
		// loaded level.
		Interpreter newInterpreter = (Interpreter)GameObject.Find("PanelInventory").GetComponent(typeof(Interpreter));
		this.MGS = (MainGameScript)GameObject.Find("Main").GetComponent(typeof(MainGameScript));

		newInterpreter.videoSound.Stop();
		newInterpreter.videoTimer = -1;
		this.MGS.videoPlaying = false;
		
		this.startOrder = -1;
		
		this.objLength = UnityScript.Lang.Extensions.get_length(Data.aObj) / 16;
		
		this.inventory = (Inventory)GameObject.Find("PanelInventory").GetComponent(typeof(Inventory));
		Data.aSceneObj = new UnityScript.Lang.Array();
		Data.aSceneIndex = new UnityScript.Lang.Array();
		Data.aSceneObjWayPoints = new UnityScript.Lang.Array();
		
		SpeakerColors color = (SpeakerColors)GameObject.Find("Main").GetComponent(typeof(SpeakerColors));
		color.ResetTempTable();
		
		// Column 15 of the scene row is the start position in Data.aDirectory, whose entries are
		// row numbers of objects; the loop reads them until it meets another Scene row.
		int objectStart = System.Convert.ToInt32(Data.aObj[System.Convert.ToInt32(_splitArray[0]), 15]);
		for (int i = objectStart; i<this.objLength - 2; i++) {
		    int objNumber = System.Convert.ToInt32(Data.aDirectory[i]);
			this.go = GameObject.Find(Data.aObj[objNumber,1]);
			// Stops at the first directory entry that is a Scene row other than the one being
			// loaded, which marks the start of the next scene's objects.
			if (!(objNumber == System.Convert.ToInt32(_splitArray[0])) ? System.Convert.ToInt32(Data.aObj[objNumber,(int)ObjColumns.type]) == (int)ObjTypes.Scene : false) {
				objNumber = this.objLength + 1;
				break;
			}
			if (this.go != null) {
				Data.aSceneObj.Push(this.go);
				Data.aSceneIndex.Push(objNumber);
				
				// Active column: "true" enables collider and renderer, "false" disables both,
				// "show" renders without a collider, and "hide" keeps the collider while
				// invisible. Any other value leaves both unchanged.
				if (Data.aObj[objNumber, (int)ObjColumns.active] == "true") {
		            this.go.gameObject.collider.enabled = true;
		            this.go.gameObject.renderer.enabled = true;
		        } else if (Data.aObj[objNumber, (int)ObjColumns.active] == "false") {
		            this.go.gameObject.collider.enabled = false;
		            this.go.gameObject.renderer.enabled = false;
		        }
		        else if (Data.aObj[objNumber, (int)ObjColumns.active] == "show") {
		            this.go.gameObject.collider.enabled = false;
		            this.go.gameObject.renderer.enabled = true;
		        }
		        else if (Data.aObj[objNumber, (int)ObjColumns.active] == "hide") {
		            this.go.gameObject.collider.enabled = true;
		            this.go.gameObject.renderer.enabled = false;
		        }
				
				// Adds an inventory icon when column 10 is 1 and inv_icon is not numeric: "key" is
				// added, while "3" is skipped. An empty column 10 is rejected before the integer
				// conversion.
				if (Data.aObj[objNumber, 10] != string.Empty && System.Convert.ToInt32(Data.aObj[objNumber, 10]) == 1 && !double.TryParse(Data.aObj[objNumber, (int)ObjColumns.inv_icon], out this.check)) this.inventory.addInvIcon(objNumber, Data.aObj[objNumber, (int)ObjColumns.inv_icon]);
		        color.ChangeName(this.go.gameObject.name, objNumber);
		        // After this the GameObject's name is its row number, so row 57 becomes "57";
		        // ChangeName receives the old name first.
		        this.go.gameObject.name = objNumber.ToString();
		        if ((bool)this.go.GetComponent(typeof(GUIText))) ((GUIText)this.go.GetComponent(typeof(GUIText))).text = Data.aText[objNumber];
		    }
			// The Scene row whose level name matches the loaded level gives the camera count in
			// column 7. Cameras named "cam0" to "camN-1" fill Data.aCams, and all but cam0 are
			// disabled, matching curCam = 0 below.
			if (System.Convert.ToInt32(Data.aObj[objNumber, (int)ObjColumns.type]) == (int)ObjTypes.Scene && Data.aObj[objNumber, 2] == UnityEngine.Application.loadedLevelName) {
				this.startOrder = objNumber;
				Data.camCount = System.Convert.ToInt32(Data.aObj[objNumber, 7]);
				print("camCount = " + Data.camCount);
				for (int j = 0; j<Data.camCount; j++) {
					Data.aCams[j] = GameObject.Find("cam" + j).camera;
					if (j > 0) {
						((Behaviour)Data.aCams[j]).enabled = false;
					}
				}
			}
		}
		Data.curCam = 0;
		(GameObject.Find("PanelInventory").GetComponent(typeof(Interpreter)) as Interpreter).StopAtmo("");

		MGS.GetSceneComponents(System.Convert.ToInt32(_splitArray[0]));
		// Appends the global objects after the scene's own objects in aSceneObj and aSceneIndex.
		SearchForGlobalObjects();
		
		// These three steps move the loader to the 2D camera's x and y, 200 units further along z.
		Vector3 _position = this.transform.position;
		_position.x = this.MGS.Cam2D.transform.position.x;
		this.transform.position = _position;
		
		_position = this.transform.position;
		_position.y = this.MGS.Cam2D.transform.position.y;
		this.transform.position = _position;
		
		_position = this.transform.position;
		_position.z = this.MGS.Cam2D.transform.position.z + 200;
		this.transform.position = _position;
		
		// A pending stored position wins: outside close-up scenes the player takes the rotation
		// and position saved for currentPlayerIndex, and the flag is cleared either way.
		if (Data.setPlayerPosition) {
			if (! MGS.sceneIsCloseUp) {
				this.MGS.Player.transform.localEulerAngles = this.MGS.PlayerPositions[MGS.currentPlayerIndex].localEulerAngles;
				this.MGS.Player.transform.localPosition = this.MGS.PlayerPositions[MGS.currentPlayerIndex].localPosition;
				this.MGS.ScrollJumpToPlayer();
				(GameObject.Find("PanelInventory").GetComponent(typeof(Interpreter)) as Interpreter).Set(this.MGS.Player.name + ",false");
			}
			Data.setPlayerPosition = false;
		} else {
			
			// Two or three fields place the player at the waypoint named by field 1. Otherwise,
			// outside close-ups, the default waypoint is used with its first character dropped,
			// and a missing default waypoint throws.
			if (_splitArray.Length == 2 || _splitArray.Length == 3) this.MGS.SetPlayerPosition(_splitArray[1], true); else if ( ! MGS.sceneIsCloseUp) {
				(GameObject.Find("PanelInventory").GetComponent(typeof(Interpreter)) as Interpreter).Set(this.MGS.Player.name + ",false");
				this.MGS.ResetWalkMeshes();
				if (this.MGS.defaultWayPoint) this.MGS.SetPlayerPosition(this.MGS.defaultWayPoint.name.Substring(1)); else throw new System.Exception("Kein Defaultpunkt gesetzt! Ziehe Waypoint in SceneInfos!");
			}
			this.MGS.ScrollJumpToPlayer();
			// Three fields, such as "12,4,7", place the player at waypoint 4 and then walk them to
			// waypoint p7.
			if (_splitArray.Length == 3) {
				print("Need to Walk");
				((Interpreter)GameObject.Find("PanelInventory").GetComponent(typeof(Interpreter))).GoTo("player,p" + _splitArray[2] + ",false");
			}

			// Five fields give x, y and z in fields 1 to 3, applied after the default-waypoint
			// placement above.
			if (_splitArray.Length == 5) {
				float _x = System.Convert.ToSingle(_splitArray[1]);
				float _y = System.Convert.ToSingle(_splitArray[2]);
				float _z = System.Convert.ToSingle(_splitArray[3]);

				this.MGS.SetPlayerPosition2(_x, _y, _z);
			}
		}
		
		this.inventory.SetSwitchButton();
		this.inventory.SetInv();
		((Interpreter)GameObject.Find("PanelInventory").GetComponent(typeof(Interpreter))).orderActive = true; 

		
		this.MGS.blockInput = false;
		this.MGS.hideTouchButtons();
		this.MGS.hideTooltip();
		if (!Data.menu) {
			this.MGS.ResetPanelText();
			this.MGS.playMode = true;
		}
		if (!Data.menu) CData.interfaceManager.Show(); else CData.interfaceManager.Hide(InterfaceManager.HideStage.Everything);
		
		newInterpreter.inLoadScene = false;
		newInterpreter.setCutscene(false);
		newInterpreter.orderThatBlocksInv = false;
		newInterpreter.playerAnimation = false;
		newInterpreter.startNewCutscene = true;
		// Starts the scene row's interact entry once the Interpreter flags have been reset.
		newInterpreter.SetAction(System.Convert.ToInt32(_splitArray[0]), (int)ObjColumns.interact);
		if (Data.menu) {
			this.inventory.hideInventory();
			CData.interfaceManager.Hide(InterfaceManager.HideStage.Everything, true);
		}
		/*load screenplay back up */
		if (Data.firstMenuLoad) {
		    // Taken only on the first load, so LoadMainMenu can restore this state when
		    // Data.wantsToMenu is set.
		    System.Array.Copy(Data.aObj, Data.aObjBackUp, UnityScript.Lang.Extensions.get_length(Data.aObj));
		    Data.firstMenuLoad = false;
		}	
		
		MGS.SceneFadeIn();
		this.gameObject.renderer.enabled = false;
		Data.sync = true;
	}
	
	
	
	/// <summary>
	/// Countdown in seconds before the queued load starts; a negative value means nothing is
	/// queued.
	/// </summary>
	public float timerToLoad = -1;
	public string loadInfo = string.Empty;
	public float loadingWaitTime = 0.1f;
	
	// Zeit bis Load-Async. Der Grund ist, dass sonst der LoadAsync immer zu schnell beginnt
	public virtual void SetLoadTimer(string _loadInfo) {
	    // Arms the countdown with loadingWaitTime, 0.1 s by default.
	    this.loadInfo = _loadInfo;
	    this.timerToLoad = this.loadingWaitTime;
	}
	
	public virtual void Update() {
	    // Counts down only while positive, so each SetLoadTimer call starts loadStart in the frame
	    // the timer drops below zero.
	    if (timerToLoad > 0) {
	        timerToLoad -= Time.deltaTime;
	        if (timerToLoad < 0) {
	            StartCoroutine(loadStart(loadInfo));
	        }
	    }
	
		// While the loader is visible it spins at 100 degrees per second about the y axis, since
		// down times -100 points up.
		if (this.renderer.enabled) {
			this.transform.Rotate(Vector3.down*Time.deltaTime*-100f);
		}
	}

	/// <summary>
	/// Enforces a two-second minimum intro; if Start has already loaded the Game level, the intro
	/// is removed now.
	/// </summary>
	public virtual IEnumerator waitFor2Sec() {
		yield return this.StartCoroutine(this.MGS.WaitSomeTime(2));
		if (this.loadComplete) this.startGame();
		this.loadComplete = true;
	}
	
	public virtual void startGame() {

		GameObject.Destroy(GameObject.Find("PlaneIntro"));
		this.renderer.enabled = false;
	}

	/// <summary>
	/// Builds Data.aDirectory and Data.aObj from the screenplay; a UTF-16 update file in the
	/// persistent data path takes precedence over the bundled UTF-8 resource.
	/// </summary>
	public virtual void LoadData() {
		string _filePath = Application.persistentDataPath + "/";
		string[] dataArray = null;
		// check if updated text exists
		if (System.IO.File.Exists(_filePath + "screenplayUpdate.txt")) {
			print("Load From Update");
			var myReader = new System.IO.StreamReader(_filePath + "screenplayUpdate.txt", System.Text.Encoding.Unicode);
			string _lineRead = null;
			System.Collections.ArrayList dataList = new System.Collections.ArrayList();
			while (!myReader.EndOfStream) {
				_lineRead = myReader.ReadLine();
				dataList.Add(_lineRead);
			}
			myReader.Close();
			dataArray = new string[dataList.Count];
			for (int line = 0; line < dataList.Count; line++) {
				dataArray[line] = dataList[line] as string;
			}
			print("Update geladen");
		}
		else {
			this.myTextFile = (TextAsset)Resources.Load("Screenplays/" + "screenplay", typeof(TextAsset));
			string _contents = System.Text.Encoding.UTF8.GetString(myTextFile.bytes);
			dataArray = _contents.Split("\n"[0]);
			print("Aus Resources geladen");
		}
		 
		Data.aDirectory = dataArray[0].Split(","[0]);
		

		// The row count equals the line count, one more than the data rows, because line i is
		// stored in row i - 1.
		Data.aObj = (string[,])System.Array.CreateInstance(typeof(string), new int[]{
							UnityScript.Lang.Extensions.get_length(dataArray),
							16});
		
		// der Neues-Spiel-Stand (erstes Laden des Menüs) bleibt bei restart() erhalten
		if (Data.aObjBackUp == null) Data.aObjBackUp = (string[,])System.Array.CreateInstance(typeof(string), new int[]{
							UnityScript.Lang.Extensions.get_length(dataArray),
							16});
		
		for (int i = 1; i<UnityScript.Lang.Extensions.get_length(dataArray); i++) {
			UnityScript.Lang.Array tabFelder = (UnityScript.Lang.Array)dataArray[i].Split("\t"[0]);
			for (int j = 0; j<tabFelder.length; j++) Data.aObj[i - 1, j] = tabFelder[j] as string;
		}
	}

	/// <summary>
	/// Merges an update file into the running table. Only the look and interact columns of existing
	/// rows are replaced, and the full new table becomes the restart snapshot in aObjBackUp.
	/// </summary>
	public virtual void UpdateScreenplay() {
		string _filePath = Application.persistentDataPath + "/";
		if (System.IO.File.Exists(_filePath + "screenplayUpdate.txt")) {
			string[] dataArray = null;
			print("Load From Update");
			var myReader = new System.IO.StreamReader(_filePath + "screenplayUpdate.txt", System.Text.Encoding.Unicode);
			string _lineRead = null;
			System.Collections.ArrayList dataList = new System.Collections.ArrayList();
			while (!myReader.EndOfStream) {
				_lineRead = myReader.ReadLine();
				dataList.Add(_lineRead);
			}
			myReader.Close();
			dataArray = new string[dataList.Count];
			int line = default(int);
			for (line = 0; line < dataList.Count; line++) {
				dataArray[line] = dataList[line] as string;
			}
			string[] _directory = dataArray[0].Split(","[0]);
			string[] _copyArray = new string[UnityScript.Lang.Extensions.get_length(_directory)];
			for (int i = 0;i < UnityScript.Lang.Extensions.get_length(_directory); i++) _copyArray[i] = _directory[i];
			string[,] _newData = (string[,])System.Array.CreateInstance(typeof(string), new int[]{
						UnityScript.Lang.Extensions.get_length(dataArray),
						16});
			for (int i = 1; i<UnityScript.Lang.Extensions.get_length(dataArray); i++) {
				UnityScript.Lang.Array _fields = (UnityScript.Lang.Array)dataArray[i].Split("\t"[0]);
				for (int j = 0; j < _fields.length; j++) _newData[i - 1, j] = _fields[j] as string;
				// Row i - 1 must exist in the current table; extra rows from the update are still
				// kept in _newData for the snapshot.
				if (i > Data.aObj.GetLength(0)) continue;
				Data.aObj[i - 1, (int)ObjColumns.look] = _newData[i - 1, (int)ObjColumns.look];
				Data.aObj[i - 1, (int)ObjColumns.interact] = _newData[i - 1, (int)ObjColumns.interact];
			}
			// Array.Copy walks both 16-column tables in row-major order, so copying the smaller
			// element count copies whole rows.
			System.Array.Copy(_newData, Data.aObjBackUp, Mathf.Min(UnityScript.Lang.Extensions.get_length(_newData), UnityScript.Lang.Extensions.get_length(Data.aObjBackUp)));
		}
		
	}
	
	/// <summary>
	/// Registers the objects listed after the global row, up to the next Scene row. It renames them
	/// to their row number, appends them to the scene lists and records the "Stack" row.
	/// </summary>
	public virtual void SearchForGlobalObjects() {
	        SpeakerColors color = (SpeakerColors)GameObject.Find("Main").GetComponent(typeof(SpeakerColors));
    for (int od = this.globalSceneIndex + 1; od < this.objLength; od++) {
        if (Data.aObj[od, 1] == "Stack") Data.stackIndex = od;
        this.go = GameObject.Find(Data.aObj[od, 1]);
        
        if (System.Convert.ToInt32(Data.aObj[od, (int)ObjColumns.type]) == (int)ObjTypes.Scene) {
            od = this.objLength + 1;
            break;
        }
        
        if (this.go != null) {
            color.ChangeName(this.go.gameObject.name, od);
            this.go.gameObject.name = od.ToString();
            Data.aSceneObj.Push(this.go);
            Data.aSceneIndex.Push(od);
            // Visibility from the active column is applied only to objects outside the Objects3D
            // layer.
            if (this.go.layer != (int)Layers.Objects3D) {
                if (Data.aObj[od, (int)ObjColumns.active] == "true") {
                    this.go.gameObject.collider.enabled = true;
                    this.go.gameObject.renderer.enabled = true;
                }
                else if (Data.aObj[od, (int)ObjColumns.active] == "false") {
                    this.go.gameObject.collider.enabled = false;
                    this.go.gameObject.renderer.enabled = false;
                }
                else if (Data.aObj[od, (int)ObjColumns.active] == "show") {
                    this.go.gameObject.collider.enabled = false;
                    this.go.gameObject.renderer.enabled = true;
                }
                else if (Data.aObj[od, (int)ObjColumns.active] == "hide") {
                    this.go.gameObject.collider.enabled = true;
                    this.go.gameObject.renderer.enabled = false;
                }
            }
        }                                  
    }
	        
	}
}
