// The room "Devices" (screenplay row 290, behind the Hall's DoorDevices): a close-up with a door back and a
// sign, the screenplay update buttons (DownloadSP, UpdateScreenPlay), the battery and clock display and, on a
// uGUI canvas, the test panels of the device functions: More Apps with its message, NativeConnector and
// NativeConnector2, the iCloud panel; NativeFunctions picks the platform's native side. The web server
// stand-in (stubs/Server) serves the More-Apps files and the screenplay update at MoreAppsData's url.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Levels;

static class LevelsDevices
{
	// A uGUI element filling its parent.
	static GameObject UI(string name, Transform parent, params Type[] components)
	{
		// A RectTransform is reused when one came with the listed components. Anchors 0 to 1 with
		// a zero sizeDelta make the element stretch over its parent's whole rect.
		GameObject g = Obj(name, parent, components);
		RectTransform r = g.GetComponent<RectTransform>() ? g.GetComponent<RectTransform>() : g.AddComponent<RectTransform>();
		r.anchorMin = Vector2.zero;
		r.anchorMax = Vector2.one;
		r.sizeDelta = Vector2.zero;
		return g;
	}

	static Text Txt(string name, Transform parent, string text = "")
	{
		Text t = UI(name, parent).AddComponent<Text>();
		t.text = text;
		return t;
	}

	static InputField Field(string name, Transform parent)
	{
		InputField f = UI(name, parent).AddComponent<InputField>();
		// The input field shows its text through a child Text named after it plus "Text".
		f.textComponent = Txt(name + "Text", f.transform);
		return f;
	}

	// A sliding panel: "away" below the screen, the others on it.
	static ExpandPanel Slide(string name, Transform parent, params string[] shown)
	{
		ExpandPanel e = UI(name, parent).AddComponent<ExpandPanel>();
		// The states start with "away" at (0, -2 * Screen.height), with Screen.height read at
		// build time, followed by the given names at their default position. Slide(..., "show",
		// "showLarge") gives away, show, showLarge.
		e.states = shown.Select(s => new ExpandPanel.State { name = s }).Prepend(new ExpandPanel.State { name = "away", position = new Vector2(0, -2 * Screen.height) }).ToArray();
		return e;
	}

	[Level("Devices")]
	static void Devices()
	{
		RoomCamera();
		Thing("DoorHall", new Vector3(-3, 1, 0), new Vector3(1, 2, 0.2f));
		Thing("Sign", new Vector3(3, 1, 0), new Vector3(1, 1, 0.2f));

		// The cast throws if the Resources asset is not MoreAppsData. The url's port picks where
		// LocalServer serves the www folder found under the repository root.
		MoreAppsData data = (MoreAppsData)Resources.Load("MoreAppsData");
		Uri server = new Uri(data.url);
		LocalServer.Serve(Path.Combine(Host.RepoRoot(), "stubs", "Server", "www"), server.Port);
		// Two download buttons with the same file. Resolving the absolute path
		// "/updates/screenplayUpdate.txt" against the server's url replaces that url's path. Only
		// DownloadSP sets updateScreenplay.
		foreach (var (name, y, patch) in new[] { ("DownloadSP", 0.5f, true), ("DownloadSPFile", 0.4f, false) })
		{
			DownloadSP d = Gui(name, null, 0.3f, y, 160, 40, null, typeof(DownloadSP)).GetComponent<DownloadSP>();
			d.url = new Uri(server, "/updates/screenplayUpdate.txt").ToString();
			d.fileName = "screenplayUpdate";
			d.updateScreenplay = patch;
		}
		Gui("UpdateScreenPlay", null, 0.3f, 0.3f, 160, 40, null, typeof(UpdateScreenPlay));

		BatteryAndTime bat = Obj("BatteryAndTime", null, typeof(BatteryAndTime)).GetComponent<BatteryAndTime>();
		bat.batteryDisplay = Gui("Battery", null, 0.9f, 0.95f, 40, 20).GetComponent<GUITexture>();
		bat.timeDisplay = Label("Clock", null, 0.8f, 0.95f).GetComponent<GUIText>();
		// Five battery level textures, battery0 to battery4; the charging symbol starts hidden.
		bat.batteryTextures = Enumerable.Range(0, 5).Select(i => new Texture2D(40, 20) { name = "battery" + i }).ToArray();
		bat.batteryChargingSymbol = Gui("Charging", null, 0.95f, 0.95f, 20, 20);
		bat.batteryChargingSymbol.SetActive(false);

		GameObject canvas = UI("DevicesCanvas", null, typeof(Canvas));
		Transform panels = UI("TestPanels", canvas.transform).transform;
		// NativeConnector and NativeConnector2 share one object and write to the same Text.
		NativeConnector nc = UI("NativeConnector", panels, typeof(NativeConnector), typeof(NativeConnector2)).GetComponent<NativeConnector>();
		nc.text = nc.GetComponent<NativeConnector2>().text = Txt("NativeText", nc.transform);
		Field("NativeField", nc.transform);
		// Wire runs after the explicit fields, so only the fields still empty get its defaults.
		Wire(nc);
		iCloudConnector cloud = UI("iCloud", panels, typeof(iCloudConnector)).GetComponent<iCloudConnector>();
		cloud.image = UI("CloudImage", cloud.transform).AddComponent<Image>();
		cloud.field = Field("CloudField", cloud.transform);
		cloud.text = Txt("CloudText", cloud.transform);
		Wire(cloud);

		MoreAppsInterface ma = UI("MoreApps", canvas.transform, typeof(MoreGamesConnector_MileVo_Engine01), typeof(MoreAppsInterface)).GetComponent<MoreAppsInterface>();
		ma.mainCanvas = canvas;
		ma.mainEPanel = Slide("MoreAppsPanel", ma.transform, "show");
		ma.mainPanel = ma.mainEPanel.gameObject;
		ma.debugText = Txt("MoreAppsDebug", ma.mainPanel.transform);
		ma.scrollRect = UI("MoreAppsScroll", ma.mainPanel.transform).AddComponent<ScrollRect>();
		ma.bundleListPanel = UI("BundleList", ma.scrollRect.transform);
		ma.scrollRect.content = ma.bundleListPanel.GetComponent<RectTransform>();
		MoreAppsBundle bundle = UI("Bundle", ma.bundleListPanel.transform, typeof(MoreAppsBundle)).GetComponent<MoreAppsBundle>();
		// This overrides UI's stretch: anchors (0,0) to (0,1) with a zero sizeDelta make the
		// bundle zero wide and as tall as the list.
		bundle.GetComponent<RectTransform>().anchorMax = new Vector2(0, 1);
		bundle.bundleBG = UI("BundleBG", bundle.transform);
		bundle.text = Txt("BundleName", bundle.transform);
		bundle.list = UI("AppList", bundle.transform);
		bundle.mainInterface = ma;
		// The bundle and app info objects built in the scene serve as the templates the More Apps
		// interface is given.
		ma.appBundlePrefab = bundle.gameObject;
		MoreAppsInformation info = UI("AppInfo", canvas.transform, typeof(MoreAppsInformation)).GetComponent<MoreAppsInformation>();
		info.nameText = Txt("AppName", info.transform);
		info.furtherText = Txt("AppNote", info.transform);
		info.linkText = Txt("AppLink", info.transform);
		info.img = UI("AppIcon", info.transform).AddComponent<Image>();
		info.mainInterface = ma;
		ma.appInfoPrefab = info.gameObject;
		ma.moreAppsButton = UI("MoreAppsButton", canvas.transform, typeof(Button));
		Txt("MoreAppsButtonText", ma.moreAppsButton.transform, "More Games");
		// Opening More Apps hides the device test panels.
		ma.objectsToHideWhenOpen = new[] { panels.gameObject };

		MoreAppsMessage msg = UI("MoreAppsMessage", canvas.transform, typeof(MoreAppsMessage)).GetComponent<MoreAppsMessage>();
		msg.messagePanel = Slide("MessagePanel", msg.transform, "show", "showLarge");
		msg.headline = Txt("MessageHeadline", msg.messagePanel.transform);
		msg.message = Txt("MessageText", msg.messagePanel.transform);
		msg.icon = UI("MessageIcon", msg.messagePanel.transform).AddComponent<Image>();
		msg.indicatorPanel = Slide("MessageIndicator", msg.transform, "show");
		Txt("MessageIndicatorText", msg.indicatorPanel.transform, "New games!");
		msg.mainInterface = ma;
		// The connector is looked up on the More Apps object, where the only connector added is
		// MoreGamesConnector_MileVo_Engine01.
		msg.connector = ma.GetComponent<MoreGamesConnector>();
	}
}
