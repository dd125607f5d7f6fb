// The options panels' content, the same in the menu (PanelMOptions) and in the game (PanelOptions with the
// plane buttons, PanelOptionsGUI with the check boxes): music and sound bars with their -/+ buttons, the
// subtitles and anti-aliasing boxes, the text and speech language buttons and the speech pack download.
using System;
using System.Linq;
using UnityEngine;
using static Levels;

public static class LevelsMenu
{
	// A plane button (Plane_Button_Feedback on its renderer), clicked through a GUI rect of its size.
	static GameObject Plane(string name, Transform panel, float x, float y, Type button)
	{
		GameObject g = Gui(name, panel, x, y, 60, 40, null, typeof(MeshRenderer), button);
		Wire(g.AddComponent<Plane_Button_Feedback>());
		return g;
	}

	// Inactive until the code shows it.
	static GameObject Hidden(GameObject g) { g.SetActive(false); return g; }

	public static void Options(string prefix, Transform planes, Transform gui)
	{
		for (int b = 0; b < 2; b++)
		{
			string kind = prefix + (b == 0 ? "Music" : "Sound");
			float y = 0.8f - 0.1f * b;
			GameObject bar = Obj(kind + "Bar", planes);
			bar.transform.localPosition = new Vector3(0.5f, y, 1);
			GUI_Bar level = bar.AddComponent<GUI_Bar>();
			level.optionIndex = b;
			level.visualization = Enumerable.Range(1, 5).Select(i => Gui(kind + "Bar" + i, bar.transform, 0.04f * i - 0.12f, 0, 20, 20)).ToArray();
			GUI_BarMask mask = Gui(kind + "Mask", planes, 0.5f, y, 120, 4, null, typeof(GUI_BarMask)).GetComponent<GUI_BarMask>();
			mask.optionIndex = b;
			mask.step = 0.04f;
			for (int p = 0; p < 2; p++)
			{
				GUI_M_BarButton button = Plane(kind + (p == 0 ? "Minus" : "Plus"), planes, 0.3f + 0.4f * p, y, typeof(GUI_M_BarButton)).GetComponent<GUI_M_BarButton>();
				button.optionIndex = 2 * b + p;
				button.mask = bar;
			}
		}
		foreach (int i in new[] { 0, 3 })
		{
			GUI_SleepCheck box = Gui(prefix + (i == 0 ? "AntiAliasing" : "Subtitles") + "Check", gui, 0.3f + 0.1f * i, 0.55f, 40, 40, null, typeof(GUI_SleepCheck)).GetComponent<GUI_SleepCheck>();
			box.optionIndex = i;
			box.checkSymbol = Gui(box.name + "Mark", box.transform, 0, 0, 30, 30);
		}
		GUI_LocaDownloadButton download = Plane(prefix + "DownloadButton", planes, 0.85f, 0.4f, typeof(GUI_LocaDownloadButton)).GetComponent<GUI_LocaDownloadButton>();
		download.requester = Hidden(Gui(prefix + "LocaRequester", planes, 0.5f, 0.2f, 300, 80));
		download.errorRequester = Hidden(Gui(prefix + "LocaError", planes, 0.5f, 0.2f, 300, 80));
		download.plane = Hidden(Gui(prefix + "LocaPlane", planes, 0.5f, 0.5f, 0, 0));
		download.textPanel = Hidden(Gui(prefix + "LocaProgress", planes, 0.5f, 0.1f, 0, 0)).guiText;
		download.productID_base = Application.identifier + ".speech_";
		download.productIDs = new[] { download.productID_base + "ru" };
		Hidden(download.gameObject);
		for (int s = 0; s < 2; s++)
		{
			GUI_LocaTestButton button = Plane(prefix + (s == 0 ? "Text" : "Speech") + "Language", planes, 0.3f + 0.3f * s, 0.4f, typeof(GUI_LocaTestButton)).GetComponent<GUI_LocaTestButton>();
			button.speech = s == 1;
			button.textLanguages = 2;
			button.speechLanguages = 3;
			button.visualization = Obj(button.name + "Flag", button.transform, typeof(MeshRenderer));
			string[] codes = (button.speech ? "ge en ru fr es pl" : "ge en ru fr it es pl").Split(' ');
			button.languageTexture = codes.Select(c => new Texture2D(1, 1) { name = "flag_" + c }).ToArray();
			button.languageNotReadyTexture = codes.Select(c => new Texture2D(1, 1) { name = "flag_" + c + "_download" }).ToArray();
			if (button.speech) button.downloadButton = download;
		}
	}

	// The main menu's own buttons, panels and the screenplay rows' objects (chapters, cinema films).
	public static void Menu(LoadMainMenu lmm, Camera cam)
	{
		Transform buttons = lmm.buttons.transform;
		Gui("MOptionsButton", buttons, 0.5f, 0.4f, 200, 50, null, typeof(GUI_M_Button));
		CinemaPanel cinema = lmm.cinemaPanel.GetComponent<CinemaPanel>();
		cinema.cam2D = cam.gameObject;
		for (int i = 1; i <= 3; i++)
			Gui("Video" + i, cinema.transform, 0.5f, 0.85f - 0.15f * i, 200, 50);
		GameObject credits = Obj("PanelCredits", null, typeof(CreditsPanel));
		credits.transform.position = new Vector3(12000, 0, 300);
		CreditsPanel roll = credits.GetComponent<CreditsPanel>();
		roll.plane = Gui("CreditsPlane", credits.transform, 0.5f, 0.5f, 400, 300, null, typeof(MeshRenderer), typeof(Animation));
		roll.plane.animation.AddClip(Resources.Load<AnimationClip>("Credits/CreditsAnimation"), "CreditsAnimation");
		roll.backButton = lmm.backButton;
		GameObject options = Obj("PanelMOptions", null, typeof(MenuOptionsPanel));
		options.transform.position = new Vector3(12000, 0, 300);
		Options("", options.transform, options.transform);
		Obj("PanelMLoadSave").transform.position = new Vector3(12000, 0, 300);
		// The Inspector's wiring of the menu buttons: the button group they hide and the back button they show.
		foreach (MonoBehaviour m in lmm.buttons.GetComponentsInChildren<MonoBehaviour>().Concat(lmm.backButton.GetComponents<MonoBehaviour>()))
		{
			m.GetType().GetField("buttons")?.SetValue(m, lmm.buttons);
			m.GetType().GetField("backButton")?.SetValue(m, lmm.backButton);
		}
		GUI_M_BackButton back = lmm.backButton.GetComponent<GUI_M_BackButton>();
		back.requester = Hidden(Gui("LanguageRequester", null, 0.5f, 0.5f, 300, 80));
		back.blackPlane = Hidden(Gui("BlackPlane", null, 0.5f, 0.5f, 0, 0));
	}
}
