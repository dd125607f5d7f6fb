// The Unity levels the screenplay names, as builders: each makes the GameObjects the code finds by name or
// that Unity would have wired into the components' public fields, adds the project's components and sets
// those fields, and nothing else.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Levels
{
	/// <summary>
	/// StartLevel's attribute takes its level name from this constant, so the two stay equal.
	/// </summary>
	public const string First = "Start";

	// Every static method marked [Level("name")] in this assembly builds the Unity level of that name.
	public static void Register()
	{
		// The scan covers every type of this assembly and both public and non-public static
		// methods, so the private builders in LevelsCinema, LevelsDiary and the others are found
		// too. Each attribute stores its own entry, so a method marked twice registers under two
		// names. The indexer assignment means a later method with an already used name replaces
		// the earlier one instead of throwing. CreateDelegate to Action throws if a marked method
		// takes parameters or returns a value.
		foreach (MethodInfo m in typeof(Levels).Assembly.GetTypes().SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
			foreach (LevelAttribute a in m.GetCustomAttributes<LevelAttribute>())
				UnityHost.Levels[a.Name] = (Action)Delegate.CreateDelegate(typeof(Action), m);
	}

	// A GameObject with the parts any wired field may be used as: GUI texture and text, renderer, collider.
	public static GameObject Obj(string name, Transform parent = null, params Type[] components)
	{
		// Unity's bool test on the parent is false for null, so without a parent the object stays
		// at the scene root. Components are added in the order given.
		GameObject g = new GameObject(name);
		if (parent) g.transform.parent = parent;
		foreach (Type t in components) g.AddComponent(t);
		return g;
	}

	/// <summary>
	/// The scale is zeroed so that the GUITexture's pixelInset alone sets the size, centred on x,
	/// y: w = 200 and h = 50 give Rect(-100, -25, 200, 50). A GUITexture listed in the components
	/// is reused rather than added twice. A GUIText is added if none is present, so every Gui
	/// object carries both. The texture is w by h and named after the texture argument, or after
	/// the object if that is null. The position is local at z = 1.
	/// </summary>
	public static GameObject Gui(string name, Transform parent, float x, float y, float w, float h, string texture = null, params Type[] components)
	{
		GameObject g = Obj(name, parent, components);
		g.transform.localPosition = new Vector3(x, y, 1);
		g.transform.localScale = Vector3.zero;
		GUITexture t = g.GetComponent<GUITexture>() ? g.GetComponent<GUITexture>() : g.AddComponent<GUITexture>();
		t.pixelInset = new Rect(-w / 2, -h / 2, w, h);
		t.texture = new Texture2D((int)w, (int)h) { name = texture ?? name };
		if (!g.GetComponent<GUIText>()) g.AddComponent<GUIText>();
		return g;
	}

	/// <summary>
	/// Unlike Gui, this sets the world position, at z = 2, so a parent's position does not shift
	/// the label.
	/// </summary>
	public static GameObject Label(string name, Transform parent, float x, float y)
	{
		GameObject g = Obj(name, parent, typeof(GUIText));
		g.transform.position = new Vector3(x, y, 2);
		return g;
	}

	// Unity's Inspector wiring of what the builder did not set: every GameObject field gets an object of its name.
	public static void Wire(Component c)
	{
		// Only public instance fields are visited, and only those still empty are filled, so Wire
		// has to run after a builder's own assignments. The GameObject test goes through Unity's
		// bool conversion, so a destroyed object counts as empty as well as null. Such a field
		// gets a zero-sized Gui under the component's object, with a renderer and a disabled
		// collider, so it offers those parts without catching clicks. An empty texture field gets
		// a 1 by 1 texture named after the field. An empty clip field gets "Sounds/click" from
		// Resources. Fields of any other type are left as they are.
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (f.FieldType == typeof(GameObject) && !(f.GetValue(c) as GameObject))
			{
				GameObject g = Gui(f.Name, c.transform, 0.5f, 0.5f, 0, 0);
				g.AddComponent<MeshRenderer>();
				g.AddComponent<BoxCollider>().enabled = false;
				f.SetValue(c, g);
			}
			else if ((f.FieldType == typeof(Texture) || f.FieldType == typeof(Texture2D)) && f.GetValue(c) == null)
				f.SetValue(c, new Texture2D(1, 1) { name = f.Name });
			else if (f.FieldType == typeof(AudioClip) && f.GetValue(c) == null)
				f.SetValue(c, Resources.Load("Sounds/click") as AudioClip);
		}
	}

	static T Add<T>(GameObject g) where T : Component { T c = g.AddComponent<T>(); return c; }

	/// <summary>
	/// The first level: the loading object with its renderer and its iCloud and Loading components,
	/// and the intro plane.
	/// </summary>
	[Level(First)]
	static void StartLevel()
	{
		GameObject loading = Obj("Loading", null, typeof(MeshRenderer), typeof(myiCloudManager), typeof(Loading));
		Obj("PlaneIntro", null, typeof(MeshRenderer));
	}

	[Level("Game")]
	static void GameLevel()
	{
		// Nearly every object of the game level hangs under GameRoot. The builder order below
		// matters wherever Wire fills gaps or an object is switched off.
		Transform root = Obj("GameRoot").transform;
		GameObject main = Obj("Main", root, typeof(AudioSource));
		MainGameScript mgs = Add<MainGameScript>(main);
		Add<SpeakerColors>(main).speakers = new[] { new Character { name = "Player", unityName = "Player", displayName = "Alex" } };
		Add<HighlightManager>(main);
		// The main script plays through the AudioSource that was created together with the Main
		// object.
		mgs.audioSource = main.GetComponent<AudioSource>();
		mgs.textPanel = Label("TextPanel", root, 0.5f, 0.15f);
		mgs.speakerText = Label("SpeakerText", root, 0.5f, 0.2f);
		mgs.tooltip = Label("TooltipPanel", root, 0.5f, 0.95f);
		// Scene fade and dialog panel are zero-sized GUI objects; what they actually show comes
		// from the components added with them.
		mgs.sceneFadePlane = Gui("SceneFade", root, 0.5f, 0.5f, 0, 0, null, typeof(SceneFadeScript));
		mgs.dialogSystem = Gui("DlgPanel", root, 0.5f, 0.1f, 0, 0, null, typeof(DialogSystem));
		// DialogOptions gives the dialog system five option buttons under GameRoot and then calls
		// its Hide, so the dialog system has to be added before this call.
		LevelsDiary.DialogOptions(mgs.dialogSystem.GetComponent<DialogSystem>(), root);
		mgs.videoPauseMenu = Obj("PauseMenu", root);
		// Both video buttons are children of PauseMenu, so switching that menu off further down
		// hides them as well.
		Gui("VideoContinueButton", mgs.videoPauseMenu.transform, 0.5f, 0.55f, 200, 50, null, typeof(GUI_VideoContinueButton));
		Gui("VideoSkipButton", mgs.videoPauseMenu.transform, 0.5f, 0.45f, 200, 50, null, typeof(GUI_VideoSkipButton));
		// The pause and play buttons share one screen spot, and both start switched off.
		mgs.pauseButton = Gui("PauseButton", root, 0.95f, 0.95f, 60, 60, null, typeof(GUI_PauseButton));
		mgs.playButton = Gui("PlayButton", root, 0.95f, 0.95f, 60, 60, null, typeof(GUI_PlayButton));
		mgs.video = Obj("Video", root, typeof(MeshRenderer), typeof(MMT.TestMobileTexture));
		mgs.interfacePanel = Obj("InterfacePanel", root);
		mgs.autoSavePanel = Gui("AutoSavePanel", root, 0.9f, 0.9f, 80, 80);
		mgs.autoSavePanel.SetActive(false);
		mgs.GuiCursor = Gui("GuiCursor", root, 0, 0, 0, 0);
		mgs.touchButtons = Obj("TouchButtons", root);
		Obj("NativeFunctions", root, typeof(NativeFunctions));
		// Only the Android player gets a back-button handler; its quit requester and plane start
		// hidden.
		if (Application.platform == RuntimePlatform.Android)
		{
			AndroidBackButton back = Add<AndroidBackButton>(Obj("AndroidBackButton", root));
			back.requester = Gui("QuitRequester", root, 0.5f, 0.5f, 300, 150);
			back.plane = Gui("QuitPlane", root, 0.5f, 0.5f, 0, 0);
			back.requester.SetActive(false);
			back.plane.SetActive(false);
		}
		// These objects are switched off only after their children and components were added, so
		// those components were added to active objects.
		mgs.videoPauseMenu.SetActive(false);
		mgs.pauseButton.SetActive(false);
		mgs.playButton.SetActive(false);

		GameObject panelInv = Obj("PanelInventory", root);
		Interpreter interpreter = Add<Interpreter>(panelInv);
		interpreter.goText = mgs.textPanel;
		interpreter.blendText = Label("BlendText", root, 0.5f, 0.5f);
		// Wire comes after goText and blendText are set, so those two keep their values. The next
		// line clears speakingCharacter after Wire, so no default that Wire may have given it
		// stays there.
		Wire(interpreter);
		interpreter.speakingCharacter = null; // set by SetPanelText while a line is spoken, empty in the Inspector
		Inventory inv = Add<Inventory>(panelInv);
		inv.preIconInv = UnityHost.Asset("IconInv");
		// Icon and slot templates get their insets from (0, 0) rather than centred; 100 and 110
		// pixels square. Their scale is zeroed below, so only the inset gives their size.
		inv.preIconInv.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 100, 100);
		inv.preIconInv.AddComponent<GUI_Inventar_Functions>();
		inv.preSlotInv = UnityHost.Asset("SlotInv");
		inv.preSlotInv.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 110, 110);
		inv.preIconInv.transform.localScale = inv.preSlotInv.transform.localScale = Vector3.zero;
		inv.iconOnMouse = Gui("IconOnMouse", root, 0, 0, 100, 100);
		// Layer 2 is Unity's built-in Ignore Raycast layer, so the icon that follows the pointer
		// does not block clicks on what lies under it.
		inv.iconOnMouse.layer = 2;
		inv.iconAddBG = Gui("IconAddBG", root, 0.5f, 0.5f, 140, 140);
		inv.iconAddIcon = Gui("IconAddIcon", root, 0.5f, 0.5f, 100, 100);
		// This puts the add icon at z = 2 against its background's z = 1, so it is drawn above the
		// background.
		inv.iconAddIcon.transform.localPosition += Vector3.forward;
		inv.iconAddBG.SetActive(false);
		inv.iconAddIcon.SetActive(false);
		// the left arrows sit above the bar's first slot, which is freeSpaceLeft pixels right of the inventory's left edge (initInv
		// moves that edge left of the screen on screens narrower than 4:3); SetInv moves the right ones behind the last slot
		inv.btnScrollLeft = ScrollButton("ScrollLeft", panelInv.transform, (inv.freeSpaceLeft + 65f) / Screen.width, 0.18f, -1, false);
		// ScrollValue -1 scrolls left and +1 right; the "Two" buttons set pageScroll.
		// freeSpaceLeft is read at build time: with 0 and a 1024 pixel wide screen, the first
		// button sits at 65 / 1024 ≈ 0.063.
		inv.btnScrollLeftTwo = ScrollButton("ScrollLeftTwo", panelInv.transform, (inv.freeSpaceLeft + 20f) / Screen.width, 0.18f, -1, true);
		inv.btnScrollRight = ScrollButton("ScrollRight", panelInv.transform, 0, 0.06f, 1, false);
		inv.btnScrollRightTwo = ScrollButton("ScrollRightTwo", panelInv.transform, 0, 0.06f, 1, true);
		// Both player buttons of each kind share one screen spot.
		inv.btnPlayers = Enumerable.Range(0, 2).Select(i => Gui("PlayerButton" + i, root, 0.9f, 0.5f, 60, 60)).ToArray();
		inv.btnPlayersSide = Enumerable.Range(0, 2).Select(i => Gui("PlayerButtonSide" + i, root, 0.97f, 0.5f, 60, 60)).ToArray();
		Wire(inv);

		GameObject diary = Obj("PanelDiary", root);
		// Panels are parked at x = 12000, far from the room camera at x = 0, so they stay out of
		// view until they are moved to the camera.
		diary.transform.position = new Vector3(12000, 0, 300);
		MenuDiaryPanel diaryPanel = Add<MenuDiaryPanel>(diary);
		// The diary pages are filled before Wire, so Wire only fills what DiaryPanel left empty.
		LevelsDiary.DiaryPanel(diaryPanel);
		Wire(diaryPanel);

		GameObject im = Obj("InterfaceManager", root);
		InterfaceManager manager = im.AddComponent<InterfaceManager>();
		// Three interface stages, each under its own parent with five buttons. Only the menu
		// button gets the pressed texture and click sound. Empty arrays, not nulls, are set for
		// the player buttons and the other objects.
		manager.interfaces = Enumerable.Range(0, 3).Select(i =>
		{
			var d = new InterfaceManager.InterfaceData();
			GameObject parent = Obj("Interface" + i, im.transform);
			d.parentObject = parent;
			d.menuButton = Gui("MenuButton" + i, parent.transform, 0.05f, 0.95f, 60, 60, null, typeof(GUI_Button_Feedback), typeof(GUI_MenuButton));
			LevelsLayout.Feedback(d.menuButton);
			d.diaryButton = Gui("DiaryButton" + i, parent.transform, 0.15f, 0.95f, 60, 60, null, typeof(GUI_SwitchDiaryButton));
			d.highlightButton = Gui("HighlightButton" + i, parent.transform, 0.25f, 0.95f, 60, 60);
			d.showInvButton = Gui("ShowInvButton" + i, parent.transform, 0.05f, 0.05f, 60, 60);
			d.closeInvButton = Gui("CloseInvButton" + i, parent.transform, 0.95f, 0.05f, 60, 60);
			d.playerButtons = new GameObject[0];
			d.other = new GameObject[0];
			return d;
		}).ToArray();
		manager.overallInterface = Gui("InterfaceFrame", im.transform, 0.5f, 0.03f, 500, 30);
		manager.ratioAdjustments = LevelsLayout.SideBars(im.transform);
		Wire(manager);

		foreach (string panel in new[] { "PanelOptions", "PanelOptionsGUI" })
			Obj(panel, root, typeof(MenuOptionsPanel)).transform.position = new Vector3(12000, 0, 300);
		// Find goes by name, so it relies on the two option panels just created being active and
		// the only objects with those names.
		Gui("OptionsBackButton", GameObject.Find("PanelOptions").transform, 0.1f, 0.9f, 120, 40, null, typeof(GUI_M_Button));
		LevelsMenu.Options("Game", GameObject.Find("PanelOptions").transform, GameObject.Find("PanelOptionsGUI").transform);
		Wire(Gui("ToLoadButton", GameObject.Find("PanelOptionsGUI").transform, 0.5f, 0.9f, 120, 40, null, typeof(GUI_ToLoadButton)).GetComponent<GUI_ToLoadButton>());
		// The object view and scroll panels are empty parents, parked like the others.
		foreach (string panel in new[] { "PanelObjView", "ScrollPanel" })
			Obj(panel, root).transform.position = new Vector3(12000, 0, 300);
		Obj("steinkopf", GameObject.Find("PanelObjView").transform);
		GameObject loadSave = Obj("PanelInGameLoadSave", root);
		loadSave.transform.position = new Vector3(12000, 0, 300);
		MenuLoadSavePanel lsp = Add<MenuLoadSavePanel>(loadSave);
		// The load and save panel is filled before Wire, so Wire only completes what is still
		// empty.
		LevelsSaving.Panel(lsp, true);
		Wire(lsp);
		Gui("OptionsButton", loadSave.transform, 0.3f, 0.9f, 120, 40, null, typeof(GUI_OptionsButton));
		Gui("LoadSaveBackButton", loadSave.transform, 0.1f, 0.9f, 120, 40, null, typeof(GUI_M_Button));
	}

	/// <summary>
	/// A 40 pixel scroll button; value gives the direction and page selects page-wise scrolling.
	/// </summary>
	static GameObject ScrollButton(string name, Transform panel, float x, float y, int value, bool page)
	{
		GameObject g = Gui(name, panel, x, y, 40, 40, null, typeof(GUI_ScrollButton_Functions));
		GUI_ScrollButton_Functions f = g.GetComponent<GUI_ScrollButton_Functions>();
		f.ScrollValue = value;
		f.pageScroll = page;
		return g;
	}

	[Level("Menu")]
	static void MenuLevel()
	{
		// The menu camera is orthographic, unlike the room camera.
		Camera cam = Obj("cam0", null, typeof(Camera)).GetComponent<Camera>();
		cam.orthographic = true;
		GameObject menu = Obj("MainMenu");
		LoadMainMenu lmm = Add<LoadMainMenu>(menu);
		GameObject buttons = Obj("Buttons", menu.transform);
		lmm.buttons = buttons;
		// With i from 1 to 3, the chapter buttons sit at y 0.6, 0.5 and 0.4, at x 0.8 beside the
		// main buttons.
		lmm.ButtonsArray = Enumerable.Range(1, 3).Select(i => Gui("Chapter" + i, buttons.transform, 0.8f, 0.7f - 0.1f * i, 200, 50)).ToArray();
		lmm.cinemaButton = Gui("CinemaButton", buttons.transform, 0.2f, 0.1f, 200, 50, null, typeof(GUI_ScaleAndPosition_Advanced), typeof(GUI_M_CinemaButton));
		Gui("NewGame", buttons.transform, 0.5f, 0.6f, 200, 50);
		GameObject load = Gui("LoadButton", buttons.transform, 0.5f, 0.5f, 200, 50, null, typeof(GUI_M_LoadButton));
		Gui("ContinueButton", buttons.transform, 0.5f, 0.7f, 200, 50, null, typeof(GUI_M_AutoSaveButton));
		Gui("CreditsButton", buttons.transform, 0.5f, 0.3f, 200, 50, null, typeof(GUI_M_CreditsButton));
		GameObject cinema = Obj("PanelCinema", null, typeof(CinemaPanel));
		cinema.transform.position = new Vector3(12000, 0, 300);
		lmm.cinemaPanel = cinema;
		// The back button has no parent and starts hidden.
		lmm.backButton = Gui("BackButton", null, 0.1f, 0.1f, 100, 50, null, typeof(GUI_M_BackButton));
		lmm.backButton.SetActive(false);
		LevelsMenu.Menu(lmm, cam);
		LevelsSaving.Menu(load, buttons, lmm.backButton);
		Wire(lmm);
	}

	// A room's camera (the game's Cam2D) at x = y = 0, as the in-game menu's panels are placed at its x and y and their
	// GUI elements take those as screen fractions; its SceneInfos with the waypoints p1, p2, ... and the player.
	public static Camera RoomCamera()
	{
		Camera cam = Obj("cam0", null, typeof(Camera)).GetComponent<Camera>();
		// With its default rotation the camera looks along +z, so objects at z ≥ 0 are in front of
		// it.
		cam.transform.position = new Vector3(0, 0, -20);
		return cam;
	}

	public static void WayPoints(params Vector3[] points)
	{
		GameObject infos = Obj("SceneInfos");
		// The names are 1-based: three points give p1, p2 and p3; no points give an empty
		// SceneInfos.
		for (int i = 0; i < points.Length; i++) Obj("p" + (i + 1), infos.transform).transform.position = points[i];
	}

	public static GameObject Player(string name)
	{
		// The player is clickable through its collider and walks with a NavMeshAgent at speed 5.
		GameObject player = Obj(name, null, typeof(MeshRenderer), typeof(BoxCollider), typeof(Animation), typeof(NavMeshAgent));
		Animation anim = player.GetComponent<Animation>();
		// Each clip is loaded from "CharacterAnimations/Player/Player@" plus its name and is
		// stored under that name.
		foreach (string clip in new[] { "Walk", "Idle00", "Turn_NW", "Turn_NO", "Turn_W", "Turn_O", "Turn_SW", "Turn_SO", "Turn_S1", "Turn_S2", "Interact" })
			anim.AddClip(Resources.Load<AnimationClip>("CharacterAnimations/Player/Player@" + clip), clip);
		SetCharacterAnimations ani = player.AddComponent<SetCharacterAnimations>();
		ani.aniDirectory = "Player";
		ani.idleAnimation = "Idle00";
		// Only Walk and Idle00 loop; the turns and Interact play once.
		ani.loopingAnimations = new[] { "Walk", "Idle00" };
		player.AddComponent<PlayerMovement>().navAgent = player.GetComponent<NavMeshAgent>();
		player.GetComponent<NavMeshAgent>().speed = 5;
		return player;
	}

	// A screenplay object of a room: a collider the player can click.
	public static GameObject Thing(string name, Vector3 position, Vector3 size)
	{
		// The collider of the given size is what a click hits; the renderer has no mesh set here.
		GameObject g = Obj(name, null, typeof(MeshRenderer));
		g.transform.position = position;
		g.AddComponent<BoxCollider>().size = size;
		return g;
	}

	[Level("Hall")]
	static void Hall()
	{
		RoomCamera();
		WayPoints(new Vector3(0, 0, 0), new Vector3(3, 0, -2));
		GameObject player = Player("Player");
		// One Talk clip is stored under both talk names.
		foreach (string talk in new[] { "Talk", "TalkEnd" })
			player.GetComponent<Animation>().AddClip(Resources.Load<AnimationClip>("CharacterAnimations/Player/Player@Talk"), talk);
		player.GetComponent<SetCharacterAnimations>().speakingAnimation = "Talk";
		player.GetComponent<SetCharacterAnimations>().speakEndAnimation = "TalkEnd";
		Thing("Door", new Vector3(3, 1, 2), new Vector3(1, 2, 0.2f));
		Thing("Floor", new Vector3(0, -0.05f, -8), new Vector3(40, 0.1f, 8));
		Thing("Chest", new Vector3(-4, 0.25f, -2), new Vector3(1.5f, 0.5f, 1));
		Thing("Well", new Vector3(-7, 0.5f, -1), new Vector3(1.5f, 1, 1.5f));
		Thing("Portrait", new Vector3(-8, 3, 4), new Vector3(1.5f, 1.5f, 0.1f));
		Thing("Clock", new Vector3(7, 1.5f, 4), new Vector3(1, 3, 0.5f));
		Thing("Butler", new Vector3(4.5f, 1, -1), new Vector3(0.8f, 2, 0.5f));
		Thing("StoreDoor", new Vector3(9, 1, 2), new Vector3(0.2f, 2, 1));
		string[] doors = { "DoorCommands", "DoorDiary", "DoorCinema", "DoorDevices", "DoorLayout", "DoorSaving" };
		// Six doors in a row at x = -6, -4, ..., 4, each 2 units apart at z = 4.
		for (int i = 0; i < doors.Length; i++) Thing(doors[i], new Vector3(-6 + 2 * i, 1, 4), new Vector3(1, 2, 0.2f));
	}
}

/// <summary>
/// AllowMultiple lets one builder carry several level names, and Register stores it under each one.
/// </summary>
[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
public class LevelAttribute : Attribute
{
	public readonly string Name;
	public LevelAttribute(string name) { Name = name; }
}
