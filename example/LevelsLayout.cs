// The room "Layout" (screenplay rows 310-319) with the screen layout components, the interface stages' triggers,
// button feedback and the scene animations, and the layout parts of the Game level's interface, as the
// Inspector would have set them.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class LevelsLayout
{
	/// <summary>
	/// The size defaults to 64 by 64; the name is what tells the textures apart.
	/// </summary>
	static Texture2D Tex(string name, int w = 64, int h = 64) { return new Texture2D(w, h) { name = name }; }

	/// <summary>
	/// Null if the resource is missing or is not an AudioClip.
	/// </summary>
	static AudioClip ClickSound() { return Resources.Load("Sounds/buttonClick") as AudioClip; }

	/// <summary>
	/// Six textures, name1 to name6.
	/// </summary>
	static Texture2D[] Frames(string name) { return Enumerable.Range(1, 6).Select(i => Tex(name + i)).ToArray(); }

	// A textured surface of the room.
	static GameObject Surface(string name, Transform parent, Vector3 position, string texture, params Type[] components)
	{
		GameObject g = Levels.Obj(name, parent, components);
		g.transform.localPosition = position;
		(g.GetComponent<Renderer>() ? g.GetComponent<Renderer>() : g.AddComponent<MeshRenderer>()).material.mainTexture = Tex(texture);
		return g;
	}

	// A GUI button's pressed look and click sound (GUI_Button_Feedback).
	public static void Feedback(GameObject button)
	{
		// The button must already carry GUI_Button_Feedback; the Game level adds it before calling
		// this. The pressed texture is named after the button plus "Clicked", for example
		// "MenuButton0Clicked".
		GUI_Button_Feedback f = button.GetComponent<GUI_Button_Feedback>();
		f.clicked = Tex(button.name + "Clicked");
		f.clickSound = ClickSound();
	}

	// The interface's bars beside the 4:3 frame on wider screens (InterfaceManager.ratioAdjustments).
	public static GameObject SideBars(Transform parent)
	{
		GameObject bars = Levels.Obj("RatioAdjustments", parent);
		// One bar per side, named SideBarLeft and SideBarRight after the enum value. Both get the
		// same size settings and differ only in the side they are bound to.
		foreach (var side in new[] { GUI_ScaleAndPosition_Advanced.Position.BoundX.Left, GUI_ScaleAndPosition_Advanced.Position.BoundX.Right })
		{
			GameObject bar = Levels.Gui("SideBar" + side, bars.transform, 0, 0, 0, 0, null, typeof(GUI_ScaleAndPosition_Advanced));
			bar.transform.localPosition = Vector3.zero;	// behind the other GUI elements
			GUI_ScaleAndPosition_Advanced l = bar.GetComponent<GUI_ScaleAndPosition_Advanced>();
			l.size.widthStyle = GUI_ScaleAndPosition_Advanced.Size.WidthStyle.PercentSafeFrameRemain;
			l.size.widthValue = 0.5f;
			l.size.heightStyle = GUI_ScaleAndPosition_Advanced.Size.HeightStyle.FullHeight;
			l.position.boundX = l.position.screenBoundX = side;
			l.position.boundY = GUI_ScaleAndPosition_Advanced.Position.BoundY.Bottom;
		}
		return bars;
	}

	[Level("Layout")]
	static void Layout()
	{
		Levels.RoomCamera();
		Levels.WayPoints(new Vector3(0, 0, 0), new Vector3(0, 0, -10));
		Levels.Player("Player");
		string[] things = { "Speaker", "Talker", "Chest", "Lamp", "Stone", "Exit" };
		// Six things at x = -6, -4, ..., 4, all at z = 4.
		for (int i = 0; i < things.Length; i++) Levels.Thing(things[i], new Vector3(-6 + 2 * i, 1, 4), new Vector3(1, 2, 0.2f));

		// Layout to the screen
		GUI_ScaleAndPosition_Advanced top = Levels.Gui("TopBar", null, 0, 0, 0, 0, null, typeof(GUI_ScaleAndPosition_Advanced)).GetComponent<GUI_ScaleAndPosition_Advanced>();
		// The top bar takes half of the safe frame's width and 5% of the height, bound to the safe
		// frame's left edge and the screen top.
		top.size.widthStyle = GUI_ScaleAndPosition_Advanced.Size.WidthStyle.PercentSafeFrame;
		top.size.widthValue = 0.5f;
		top.size.heightStyle = GUI_ScaleAndPosition_Advanced.Size.HeightStyle.PercentHeight;
		top.size.heightValue = 0.05f;
		top.position.boundX = top.position.screenBoundX = GUI_ScaleAndPosition_Advanced.Position.BoundX.LeftSafeFrame;
		top.position.boundY = top.position.screenBoundY = GUI_ScaleAndPosition_Advanced.Position.BoundY.Top;
		// The edge's height is 10% of the safe frame, bound to the frame's right edge; only its
		// screen-side vertical bound is set, to the centre.
		GUI_ScaleAndPosition_Advanced edge = Levels.Gui("Edge", null, 0, 0, 10, 10, null, typeof(GUI_ScaleAndPosition_Advanced)).GetComponent<GUI_ScaleAndPosition_Advanced>();
		edge.size.heightStyle = GUI_ScaleAndPosition_Advanced.Size.HeightStyle.PercentSafeFrame;
		edge.size.heightValue = 0.1f;
		edge.position.boundX = edge.position.screenBoundX = GUI_ScaleAndPosition_Advanced.Position.BoundX.RightSafeFrame;
		edge.position.screenBoundY = GUI_ScaleAndPosition_Advanced.Position.BoundY.Center;
		GUI_ScaleAndPosition corner = Levels.Gui("Corner", null, 0, 0, 100, 50, null, typeof(GUI_ScaleAndPosition)).GetComponent<GUI_ScaleAndPosition>();
		corner.position.boundX = corner.position.screenBoundX = GUI_ScaleAndPosition.Position.BoundX.Right;
		corner.position.boundY = GUI_ScaleAndPosition.Position.BoundY.Bottom;
		// The caption is anchored at its upper right and bound to the safe frame's right edge and
		// the screen top, at 4% height.
		GUIText_ScaleAndPosition caption = Levels.Label("Caption", null, 0, 0).AddComponent<GUIText_ScaleAndPosition>();
		caption.guiText.text = "Layout";
		caption.guiText.anchor = TextAnchor.UpperRight;
		caption.size.heightValue = 0.04f;
		caption.position.screenBoundX = GUIText_ScaleAndPosition.Position.BoundX.RightSafeFrame;
		caption.position.screenBoundY = GUIText_ScaleAndPosition.Position.BoundY.Top;
		GameObject note = Levels.Label("Note", null, 0, 0);
		note.AddComponent<GUI_ScaleText>();
		note.guiText.text = "Note";
		// The note keeps a fixed pixel offset of 100, 100 and a font size of 20, which
		// GUI_ScaleText works from.
		note.guiText.pixelOffset = new Vector2(100, 100);
		note.guiText.fontSize = 20;
		GameObject pendulum = Surface("Pendulum", null, new Vector3(4, 4, 8), "pendulum", typeof(Pendel));
		// The badge scales with the pendulum object it is given as reference.
		Levels.Gui("Badge", null, 0, 0, 80, 80, null, typeof(GUI_Scale)).GetComponent<GUI_Scale>().referenceObj = pendulum;
		GUI_ScaleToScreen strip = Levels.Gui("Strip", null, 0.5f, 0.1f, 10, 10, null, typeof(GUI_ScaleToScreen)).GetComponent<GUI_ScaleToScreen>();
		strip.heightFactor = 0.1f;
		strip.widthFactor = 0.2f;
		// RectTransform is listed before Canvas so the canvas object carries one from the start.
		GameObject canvas = Levels.Obj("Canvas", null, typeof(RectTransform), typeof(Canvas));
		GameObject poster = Levels.Obj("Poster", canvas.transform, typeof(RectTransform), typeof(Image), typeof(ImageRatio));
		// The sprite covers the whole 200 by 100 texture, with its pivot at the lower left.
		poster.GetComponent<Image>().sprite = Sprite.Create(Tex("poster", 200, 100), new Rect(0, 0, 200, 100), Vector2.zero);
		ImageRatio ratio = poster.GetComponent<ImageRatio>();
		ratio.mainCanvas = canvas;
		ratio.state = ImageRatio.State.KeepRatioOnWidth;
		ratio.dictateWidth = true;
		ratio.width = 0.25f;
		GameObject scaled = Levels.Obj("ScaledCanvas", null, typeof(RectTransform), typeof(Canvas));
		// Half scale, so ImageRatio works on a canvas that is not at scale 1; the backdrop's 200
		// by 100 size matches its sprite.
		scaled.transform.localScale = Vector3.one * 0.5f;
		GameObject backdrop = Levels.Obj("Backdrop", scaled.transform, typeof(RectTransform), typeof(Image), typeof(ImageRatio));
		backdrop.GetComponent<RectTransform>().sizeDelta = new Vector2(200, 100);
		backdrop.GetComponent<Image>().sprite = Sprite.Create(Tex("backdrop", 200, 100), new Rect(0, 0, 200, 100), Vector2.zero);
		backdrop.GetComponent<ImageRatio>().mainCanvas = scaled;

		// Button feedback on a surface: the music volume's plus
		GameObject plus = Surface("VolumeUp", null, new Vector3(-6, 5, 8), "plus", typeof(BoxCollider), typeof(Plane_Button_Feedback), typeof(GUI_M_BarButton));
		plus.GetComponent<Plane_Button_Feedback>().clicked = Tex("plusClicked");
		plus.GetComponent<Plane_Button_Feedback>().clickSound = ClickSound();
		// This plus button works on option 1, with an object holding GUI_Bar as its mask.
		plus.GetComponent<GUI_M_BarButton>().optionIndex = 1;
		plus.GetComponent<GUI_M_BarButton>().mask = Levels.Obj("VolumeBar", null, typeof(GUI_Bar));

		// The large inventory of this room's interface
		GameObject large = Levels.Obj("LargeInventory");
		LargeInventory li = large.AddComponent<LargeInventory>();
		// Data.MGS.inventory must already exist when this level is built. Its icon and slot
		// templates are reused below, and the last line links this large inventory back into it.
		li.inventoryData = Data.MGS.inventory;
		li.panel = Levels.Obj("LargePanel", large.transform);
		li.invAreaPanel = Levels.Gui("LargeArea", li.panel.transform, 0.5f, 0.5f, 400, 300, null, typeof(LargeInventoryPanel));
		li.closePanel = Levels.Gui("LargeClose", large.transform, 0.93f, 0.5f, 100, 300, null, typeof(LargeInventoryPanel));
		li.preIconInv = li.inventoryData.preIconInv;
		li.preSlotInv = li.inventoryData.preSlotInv;
		li.startPosition = new Vector3(0.3f, 0.6f, 0);
		// Slots start at (0.3, 0.6) and step 0.1 in both directions, four per row.
		li.xOffset = li.yOffset = 0.1f;
		li.xMax = 4;
		Data.MGS.inventory.largeInventory = li;

		// Scene animations
		GameObject eyes = Levels.Thing("Eyes", new Vector3(-4, 4, 8), new Vector3(2, 1, 0.2f));
		AugenAni blink = eyes.AddComponent<AugenAni>();
		Transform rig = Levels.Obj("EyeRig", eyes.transform).transform;
		rig.localScale = Vector3.one * 0.01f;
		// The array is sized by AugenAni itself; this loop only fills it. Under the rig scaled
		// 0.01, eye i sits 0.4 * i - 1.8 units across: eye 0 at -1.8 and eye 1 at -1.4.
		for (int i = 0; i < blink.aAugen.Length; i++) blink.aAugen[i] = Surface("Eye" + i, rig, new Vector3(40 * i - 180, 0, 0), "eye");
		GameObject pillar = Levels.Obj("Pillar");
		pillar.transform.position = new Vector3(0, 0, -5);
		// The mask refers to the pillar at z = -5, next to it.
		Surface("Mask", null, new Vector3(2, 1, -5), "mask", typeof(HandleHideMask)).GetComponent<HandleHideMask>().reference3DObject = pillar;
		TexturePageAnimation sheet = Surface("Sheet", null, new Vector3(-1, 4, 8), "sheet", typeof(TexturePageAnimation)).GetComponent<TexturePageAnimation>();
		// Four frames in a single row.
		sheet.framesInX = sheet.frameCount = 4;
		sheet.framesInY = 1;
		TexturePageAnimation back = Surface("SheetBack", null, new Vector3(-2.5f, 4, 8), "sheet", typeof(TexturePageAnimation)).GetComponent<TexturePageAnimation>();
		back.framesInX = back.frameCount = 4;
		// The same sheet again, run backwards with direction -1.
		back.framesInY = 1; back.backwards = true; back.dir = -1;
		// GUI and plane texture animations each cycle through six frames.
		Levels.Gui("Glow", null, 0.3f, 0.85f, 60, 60, null, typeof(GUI_Texture_Animation)).GetComponent<GUI_Texture_Animation>().textures = Frames("glow");
		Surface("Flag", null, new Vector3(1, 4, 8), "flag", typeof(Plane_Texture_Animation)).GetComponent<Plane_Texture_Animation>().textures = Frames("flag");
		// The lift surface carries MoveObj.
		Surface("Lift", null, new Vector3(6, 2, 8), "lift", typeof(MoveObj));
		Levels.Gui("Hotspot", null, 0.1f, 0.85f, 60, 60, null, typeof(onObjGUI));
		// The GUI objects "hand" and "auge" are created with their names only.
		Levels.Gui("hand", null, 0.6f, 0.85f, 40, 40);
		Levels.Gui("auge", null, 0.5f, 0.85f, 40, 40);
	}
}
