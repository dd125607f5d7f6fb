// The diary's and the dialogs' parts of level "Game" (the diary panel's pages and switch buttons, the dialog
// options) and the levels of the diary, dialog and mini-game rooms: "DiaryRoom" (a room with a dialog partner),
// the close-ups "GridCloseUp" (MG_Sirius, MG_Safe, MG_Coin on CloseUp) and "TableCloseUp" (Puzzle, Lock on SceneInfos).
using System.Linq;
using UnityEngine;
using static Levels;

public static class LevelsDiary
{
	// A GUI text placed relative to its parent (the diary panel moves in front of the camera and away again).
	static GameObject Text(string name, Transform parent, float x, float y)
	{
		GameObject g = Obj(name, parent, typeof(GUIText));
		// Legacy GUI elements are drawn in order of their z, so z 2 puts the text above elements
		// with a lower z.
		g.transform.localPosition = new Vector3(x, y, 2);
		return g;
	}

	static Camera Cam(string name, Vector3 position, float orthographicSize)
	{
		Camera cam = Obj(name, null, typeof(Camera)).GetComponent<Camera>();
		cam.transform.position = position;
		cam.orthographic = true;
		cam.orthographicSize = orthographicSize;
		cam.farClipPlane = 5000;
		return cam;
	}

	// Three diaries (0 diary, 1 puzzle help, 2 walkthrough), each showing the switch buttons to the other two.
	public static void DiaryPanel(MenuDiaryPanel p)
	{
		Transform t = p.transform;
		p.diaryCount = 3;
		p.headLine = Text("DiaryHeadline", t, 0.5f, 0.92f);
		p.pageDisplay = Text("DiaryPageDisplay", t, 0.5f, 0.06f).guiText;
		// A y of 1000 lies far outside the 0..1 range the other elements use, so pictures and
		// texts start out of view.
		p.pictures = Enumerable.Range(0, 3).Select(k => Gui("DiaryPicture" + k, t, 0.5f, 1000, 0, 0)).ToArray();
		p.texts = Enumerable.Range(0, 3).Select(k => Text("DiaryText" + k, t, 0.3f, 1000)).ToArray();
		p.switchButtons = Enumerable.Range(0, 3).Select(k => Gui("DiarySwitch" + k, t, 0.95f, 0.8f - 0.1f * k, 60, 40, null, typeof(GUI_SwitchDiaryButton))).ToArray();
		// The switch buttons must already be built (ToArray above), because each diary lists the
		// other two. Diary 1, for example, gets DiarySwitch0 and DiarySwitch2.
		p.diaryss = Enumerable.Range(0, 3).Select(k =>
		{
			p.switchButtons[k].GetComponent<GUI_SwitchDiaryButton>().diaryIndex = k;
			Diary d = Obj("Diary" + k, t, typeof(Diary)).GetComponent<Diary>();
			d.buttonsToActivate = p.switchButtons.Where((b, i) => i != k).ToArray();
			return d;
		}).ToArray();
	}

	// The option buttons of DialogSystem.
	public static void DialogOptions(DialogSystem dlg, Transform root)
	{
		// Five rows from y 0.45 down to 0.17, 0.07 apart.
		dlg.options = Enumerable.Range(0, 5).Select(k => Gui("DlgOption" + k, root, 0.5f, 0.45f - 0.07f * k, 500, 36)).ToArray();
		// Runs only after the options are assigned, so Hide can reach them.
		dlg.Hide();
	}

	[Level("DiaryRoom")]
	static void DiaryRoom()
	{
		Obj("cam0", null, typeof(Camera)).transform.position = new Vector3(0, 0, -20);
		WayPoints(Vector3.zero);
		Player("Player");
		string[] things = { "DiaryNotebook", "DiaryShelf", "DiaryPartner", "DiaryGridDoor", "DiaryTableDoor", "DiaryLetter" };
		// Six things from x -12 to 18, 6 apart.
		for (int i = 0; i < things.Length; i++) Thing(things[i], new Vector3(-12 + 6 * i, -9, 4), new Vector3(2, 2, 1));
	}

	// A mini-game button's template: a scene object of its row, out of the camera's view, cloned for each field.
	static GameObject Template(string name, System.Type button, GameObject game)
	{
		// At (100, 100) the template lies far outside the view of GridCloseUp's camera, whose
		// orthographic size is 5.
		GameObject g = Thing(name, new Vector3(100, 100, 0), new Vector3(0.8f, 0.8f, 0.8f));
		Component b = g.AddComponent(button);
		// Each button type needs a public instance field named MG_Object. Without one, GetField
		// gives null and SetValue throws.
		b.GetType().GetField("MG_Object").SetValue(b, game);
		return g;
	}

	[Level("GridCloseUp")]
	static void GridCloseUp()
	{
		Cam("cam0", new Vector3(0, 0, -20), 5);
		GameObject game = Obj("CloseUp");
		MG_Sirius sirius = game.AddComponent<MG_Sirius>();
		sirius.ObjOn = Template("SiriusOn", typeof(MG_Sirius_Button), game);
		sirius.ObjOff = Template("SiriusOff", typeof(MG_Sirius_Button), game);
		sirius.ObjOnA3Name = "SiriusOn";
		sirius.ObjOffA3Name = "SiriusOff";
		sirius.Zeilen = 8; sirius.Spalten = 5; sirius.OffsetStartS = -6; sirius.OffsetStartZ = -4; sirius.SpaceSpalten = 1; sirius.SpaceZeilen = 1;
		MG_Safe safe = game.AddComponent<MG_Safe>();
		safe.ObjButton = Template("SafeButton", typeof(MG_Safe_Button), game);
		safe.ObjButtonA3Name = "SafeButton";
		// Ten textures, named Digit0 to Digit9.
		safe.ValueTextures = Enumerable.Range(0, 10).Select(i => (Texture)new Texture2D(1, 1) { name = "Digit" + i }).ToArray();
		safe.Zeilen = 1; safe.Spalten = 3; safe.OffsetStartS = 1; safe.OffsetStartZ = 3; safe.SpaceSpalten = 1;
		MG_Coin coin = game.AddComponent<MG_Coin>();
		coin.Objs = new[] { Template("CoinEmpty", typeof(MG_Coin_Button), game), Template("CoinGold", typeof(MG_Coin_Button), game) };
		coin.ObjA3Names = new[] { "CoinEmpty", "CoinGold" };
		coin.Zeilen = 1; coin.Spalten = 3; coin.OffsetStartS = 1; coin.OffsetStartZ = -3; coin.SpaceSpalten = 1;
		Gui("GridBack", null, 0.9f, 0.08f, 120, 50);
	}

	[Level("TableCloseUp")]
	static void TableCloseUp()
	{
		// PuzzlePiece reads the pointer through "CamFront"; the board's cells are 320 units (Puzzle.difX, difY) from (1600, -500)
		Vector3 view = new Vector3(1760, -660, -1000);
		// Size 384 shows 768 units of height, y -1044 to -276. x 1760 is the midpoint of the two
		// cells at 1600 and 1920.
		Cam("cam0", view, 384);
		// Disabled, it renders nothing. Its view matches cam0, so it maps the pointer the same
		// way.
		Cam("CamFront", view, 384).enabled = false;
		GameObject infos = Obj("SceneInfos");
		Puzzle puzzle = infos.AddComponent<Puzzle>();
		puzzle.startX = 1600;
		puzzle.startY = -500;
		infos.AddComponent<Lock>();
		Thing("PuzzleTile1", new Vector3(1600, -500, -110), new Vector3(300, 300, 300));
		// 1920 is the start, 1600, plus one cell of 320.
		Thing("PuzzleTile2", new Vector3(1920, -500, -110), new Vector3(300, 300, 300));
		Thing("LockWheel1", new Vector3(2150, -400, 0), new Vector3(150, 150, 150));
		Thing("LockWheel2", new Vector3(2150, -700, 0), new Vector3(150, 150, 150));
		Label("pinInput", null, 0.1f, 0.5f);
		string[] keys = { "PinKey1", "PinKey2", "PinDel" };
		for (int i = 0; i < keys.Length; i++) Gui(keys[i], null, 0.1f, 0.4f - 0.1f * i, 60, 40);
		Gui("TableBack", null, 0.9f, 0.08f, 120, 50);
	}
}
