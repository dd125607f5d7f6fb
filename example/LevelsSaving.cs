// Saving: the save/load lists (MenuLoadSavePanel) of the Game and Menu levels with their slot prefabs, the
// confirmation (SaveRequest) both lists share, and the room "Vault" (screenplay row 80) behind the Hall's DoorSaving.
using UnityEngine;

public static class LevelsSaving
{
	static SaveRequest request;

	// Game level: the confirmation with its Yes/No buttons, hidden until a slot asks (the Game level persists, so the menu uses it too).
	static void Request(Transform root)
	{
		request = Levels.Obj("SaveRequest", root).AddComponent<SaveRequest>();
		request.yesButton = Levels.Gui("Yes", request.transform, 0.4f, 0.5f, 120, 50);
		request.noButton = Levels.Gui("No", request.transform, 0.6f, 0.5f, 120, 50);
		request.plane = Levels.Gui("SavePlane", root, 0.5f, 0.5f, 0, 0);
		request.savingMessage = Levels.Gui("SavingMessage", root, 0.5f, 0.6f, 200, 50);
		request.plane.SetActive(false);
		request.savingMessage.SetActive(false);
		request.gameObject.SetActive(false);
	}

	// Menu level: the Load button shows PanelMLoadSave instead of the menu's buttons.
	public static void Menu(GameObject loadButton, GameObject buttons, GameObject backButton)
	{
		loadButton.GetComponent<GUI_M_LoadButton>().buttons = buttons;
		loadButton.GetComponent<GUI_M_LoadButton>().backButton = backButton;
		Panel(GameObject.Find("PanelMLoadSave").AddComponent<MenuLoadSavePanel>(), false);
	}

	// A list panel out of the picture with its scroll container and buttons. In the game a slot can be overwritten and a
	// new one made; the menu's list (no game running) only loads.
	public static void Panel(MenuLoadSavePanel lsp, bool inGame)
	{
		if (inGame) Request(lsp.transform.parent);
		lsp.slotScrollPanel = Levels.Obj("SlotScrollPanel", lsp.transform);
		lsp.slotScrollPanel.transform.localPosition = Vector3.zero;
		lsp.btn_scroll_up = Levels.Gui("ScrollUp", lsp.transform, 0.9f, 0.7f, 50, 50, null, typeof(GUI_Scroll_Load_Button));
		lsp.btn_scroll_down = Levels.Gui("ScrollDown", lsp.transform, 0.9f, 0.3f, 50, 50, null, typeof(GUI_Scroll_Load_Button));
		lsp.btn_scroll_up.GetComponent<GUI_Scroll_Load_Button>().direction = 1;	// as the arrow keys
		lsp.btn_scroll_down.GetComponent<GUI_Scroll_Load_Button>().direction = -1;

		GameObject slot = lsp.saveSlotPrefab = Prefab("SaveSlot", 600, 60);
		SaveSlotFunctions f = slot.AddComponent<SaveSlotFunctions>();
		f.requester = request.gameObject;
		f.indexText = Text("Index", slot, -290);
		f.nameText = Text("Name", slot, -240);
		f.dateText = Text("Date", slot, -60);
		f.sceneText = Text("Scene", slot, 140);
		if (inGame)
		{
			f.saveButton = Part("SaveButton", slot, typeof(GUITexture), typeof(GUI_SaveButton));
			f.saveButton.GetComponent<GUITexture>().pixelInset = new Rect(310, -30, 100, 60);
			f.saveButton.GetComponent<GUITexture>().texture = new Texture2D(100, 60) { name = "SaveButton" };
			GUI_SaveButton save = f.saveButton.GetComponent<GUI_SaveButton>();
			save.requester = request.gameObject;
			save.saveLocationRequester = Levels.Obj("SaveLocationRequester", request.transform);
			GameObject newSlot = lsp.newSaveGameSlotPrefab = Prefab("NewSaveSlot", 600, 60);
			newSlot.AddComponent<GUIText>().text = "New save";
			GUI_NewSlotButton button = newSlot.AddComponent<GUI_NewSlotButton>();
			button.plane = request.plane;
			button.savingMessage = request.savingMessage;
		}
		else lsp.newSaveGameSlotPrefab = UnityHost.Asset("LoadHeader");
	}

	// A GUI slot prefab w x h pixels round its position; its parts lie at the same position (scale 0), shifted in pixels.
	static GameObject Prefab(string name, float w, float h)
	{
		GameObject g = UnityHost.Asset(name);
		g.transform.localScale = new Vector3(0, 0, 1);
		GUITexture t = g.AddComponent<GUITexture>();
		t.pixelInset = new Rect(-w / 2, -h / 2, w, h);
		t.texture = new Texture2D((int)w, (int)h) { name = name };
		return g;
	}

	static GameObject Part(string name, GameObject prefab, params System.Type[] components)
	{
		GameObject g = UnityHost.Asset(name);
		g.transform.parent = prefab.transform;
		g.transform.localPosition = new Vector3(0, 0, 1);
		foreach (System.Type t in components) g.AddComponent(t);
		return g;
	}

	static GUIText Text(string name, GameObject slot, float x)
	{
		GUIText t = Part(name, slot, typeof(GUIText)).GetComponent<GUIText>();
		t.pixelOffset = new Vector2(x, 22);	// above the middle, so a click on the middle hits the slot
		return t;
	}

	// The camera stands at the height of the GUI the lists show (MenuLoadSavePanel.Show puts them at its x and y).
	[Level("Vault")]
	static void Vault()
	{
		Levels.Obj("cam0", null, typeof(Camera)).transform.position = new Vector3(0, 0, -20);
		Levels.WayPoints(new Vector3(0, -1, 0), new Vector3(3, -1, 0));
		Levels.Player("Player");
		Levels.Thing("Coin", new Vector3(-3, -1, 2), Vector3.one);
		Levels.Thing("Chest", new Vector3(3, -1, 2), Vector3.one);
		Levels.Thing("Mirror", new Vector3(-1, 2, 4), Vector3.one);
		Levels.Thing("Bell", new Vector3(2, 2, 4), Vector3.one);
	}
}
