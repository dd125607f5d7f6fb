// The start's host: does Unity's part for the game library. It sets the platform, screen and paths,
// registers the level builders (Levels.cs), steps frames and turns typed commands into input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Drives the game from typed commands. Boot fills in the Unity statics and loads the first level,
/// then Command turns each typed line into pointer, key or message input and steps frames.
/// </summary>
public static class Host
{
	/// <summary>
	/// Each step advances 0.017 seconds, so Run(3) makes about 177 steps.
	/// </summary>
	public const float FrameTime = 0.017f;
	/// <summary>
	/// Descriptions and error lines go to Out, and assigning another writer redirects them.
	/// </summary>
	public static TextWriter Out = Console.Out;

	public static string RepoRoot()
	{
		// Walks up from the program's directory to the first one that holds a 002_part folder; if
		// none does, the current directory is used.
		string dir = AppContext.BaseDirectory;
		while (dir != null && !Directory.Exists(Path.Combine(dir, "002_part"))) dir = Path.GetDirectoryName(dir);
		return dir ?? Directory.GetCurrentDirectory();
	}

	public static void Boot(RuntimePlatform platform, int width, int height, string dataPath)
	{
		string root = RepoRoot();
		Application.platform = platform;
		Screen.width = width;
		Screen.height = height;
		Application.persistentDataPath = dataPath;
		Application.dataPath = Path.Combine(root, "002_part");
		Application.streamingAssetsPath = Path.Combine(root, "002_part", "StreamingAssets");
		Application.temporaryCachePath = Path.Combine(dataPath, "cache");
		Directory.CreateDirectory(dataPath);
		// The list is cleared first so that a second Boot does not add the folders twice.
		UnityHost.ResourceFolders.Clear();
		foreach (string part in new[] { "001_AVProVideo", "002_part", "003_part" })
			UnityHost.ResourceFolders.Add(Path.Combine(root, part, "Resources"));
		// Levels must be registered before the first one is loaded, and three seconds of frames
		// then let its start-up run.
		Levels.Register();
		UnityHost.LoadLevelNow(Levels.First);
		Run(3);
	}

	public static void Run(float seconds)
	{
		// Stops early once a quit is requested, and zero or negative seconds step no frame.
		for (float t = 0; t < seconds && !UnityHost.QuitRequested; t += FrameTime) UnityHost.Step(FrameTime);
	}

	// An object by its name, or by its screenplay row's name once Loading has renamed it to the row number;
	// of several of that name (a mini-game's fields), the first one on the screen.
	static GameObject Named(string name)
	{
		// A shown object wins over GameObject.Find when several share the same name.
		GameObject g = Visible(name) ?? GameObject.Find(name);
		// Fallback for renamed objects: each screenplay row whose column 1 holds the name is tried
		// as an object named by the row number, such as "42".
		for (int i = 0; !g && Data.aObj != null && i < Data.aObj.GetLength(0); i++)
			if (Data.aObj[i, 1] == name) g = Visible(i.ToString());
		return g;
	}

	static GameObject Visible(string name)
	{
		var all = UnityHost.Objects.Where(o => o.name == name && o.activeInHierarchy).ToList();
		// Among the active objects of that name, returns the first one with a screen point, else
		// the first one, or null if none exist.
		return all.FirstOrDefault(o => ScreenPoint(o) != null) ?? all.FirstOrDefault();
	}

	// Where on the screen the player would touch an object: a GUI element's centre on the screen, or a collider seen by a camera.
	public static Vector3? ScreenPoint(GameObject g)
	{
		GUIElement gui = g.GetComponent<GUITexture>() as GUIElement ?? g.GetComponent<GUIText>();
		Vector3 centre = gui ? gui.GetScreenRect().center : Vector2.zero;
		// An enabled GUI element of nonzero width decides alone: a centre off the screen gives
		// null without trying the collider.
		if (gui && gui.enabled && gui.GetScreenRect().width > 0) return new Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height).Contains(centre) ? centre : null;
		Collider c = g.GetComponent<Collider>();
		return c && c.enabled ? Seen(c.bounds.center) : null;
	}

	// Where a camera shows a point of the world on the screen.
	static Vector3? Seen(Vector3 world)
	{
		// Cameras are checked from highest depth down, so the camera drawn on top wins. The point
		// must be in front of it and inside its pixel rect.
		foreach (Camera cam in Camera.allCameras.OrderByDescending(k => k.depth))
		{
			Vector3 p = cam.WorldToScreenPoint(world);
			if (p.z > 0 && cam.pixelRect.Contains(p)) return p;
		}
		return null;
	}

	// Runs one typed command; false once the start should end.
	public static bool Command(string line)
	{
		string[] a = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0) return true;
		switch (a[0])
		{
			case "quit": return false;
			case "wait": Run(F(a[1])); break;
			case "screen": Out.Write(Describe()); break;
			case "key":
				KeyCode k = Enum.Parse<KeyCode>(a[1], true);
				// The key is down for exactly one frame, then half a second runs so the game can
				// react.
				Input.KeyDown(k); UnityHost.Step(FrameTime); Input.KeyUp(k); Run(0.5f);
				break;
			case "click": case "hold": case "drag": case "press":
				GameObject g = Named(a[1]);
				Vector3? p = g ? ScreenPoint(g) : null;
				if (p == null) { Out.WriteLine("no visible object " + a[1]); break; }
				// Placing the pointer one frame ahead lets the game see it over the object before
				// the press. "press" then stops with the button still down until "release".
				Input.SetPointer(p.Value); UnityHost.Step(FrameTime);
				Input.Press(); UnityHost.Step(FrameTime);
				if (a[0] == "press") { Run(0.5f); break; }
				if (a[0] == "hold") Run(F(a[2]));
				if (a[0] == "drag")
					for (int i = 1; i <= 10; i++) { Input.SetPointer(p.Value + new Vector3(F(a[2]) * i / 10, F(a[3]) * i / 10, 0)); UnityHost.Step(FrameTime); }
				Input.Release(); UnityHost.Step(FrameTime);
				Run(0.5f);
				break;
			case "release":
				Input.Release(); UnityHost.Step(FrameTime); Run(0.5f);
				break;
			case "send":
				GameObject s = Named(a[1]);
				if (!s) { Out.WriteLine("no object " + a[1]); break; }
				// With more than three words, the rest is joined by spaces and sent as one string
				// argument.
				if (a.Length > 3) s.SendMessage(a[2], string.Join(" ", a.Skip(3))); else s.SendMessage(a[2]);
				Run(0.5f);
				break;
			case "type":
				GameObject fo = Named(a[1]);
				UnityEngine.UI.InputField field = fo ? fo.GetComponent<UnityEngine.UI.InputField>() : null;
				if (!field) { Out.WriteLine("no input field " + a[1]); break; }
				// Sets the field's text directly and steps no frame.
				field.text = string.Join(" ", a.Skip(2));
				break;
			case "answer":
				if (AndroidBridge.PendingAlerts.Count == 0) { Out.WriteLine("no alert shown"); break; }
				AndroidBridge.Answer(int.Parse(a[1]));
				Run(0.5f);
				break;
			case "network":
				// Any value but "off" makes the network reachable via local area network.
				Application.internetReachability = a[1] == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
				break;
			case "battery":
				U3DXT.iOS.Native.UIKit.UIDevice.Level = F(a[1]);
				// The battery state is optional and parsed ignoring case, and one frame lets the
				// game read the change.
				if (a.Length > 2) U3DXT.iOS.Native.UIKit.UIDevice.State = Enum.Parse<U3DXT.iOS.Native.UIKit.UIDeviceBatteryState>(a[2], true);
				UnityHost.Step(FrameTime);
				break;
			default: Out.WriteLine("unknown command " + a[0]); break;
		}
		// Returns false also when the command itself led the game to quit.
		return !UnityHost.QuitRequested;
	}

	/// <summary>
	/// Uses the invariant culture, so "0.5" parses the same under any system locale.
	/// </summary>
	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	// A uGUI element's screen rect from its RectTransform within its parent's (an object without one spans its parent).
	static Rect UiRect(Transform t)
	{
		// Recurses to the root, and an object without a parent measures against the whole screen.
		Rect p = t.parent ? UiRect(t.parent) : new Rect(0, 0, UnityEngine.Screen.width, UnityEngine.Screen.height);
		RectTransform r = t.gameObject.GetComponent<RectTransform>();
		if (!r) return p;
		Vector2 min = p.position + Vector2.Scale(p.size, r.anchorMin), max = p.position + Vector2.Scale(p.size, r.anchorMax);
		// Example: a parent of 1024x768 at 0,0, both anchors 0.5, sizeDelta 200x100, pivot 0.5 and
		// no anchoredPosition give min = max = 512,384, size 200x100 and the rect 412,334 200x100.
		Vector2 size = max - min + r.sizeDelta, at = min + Vector2.Scale(max - min, r.pivot) + r.anchoredPosition;
		return new Rect(at - Vector2.Scale(size, r.pivot), size);
	}

	static string At(Rect r) { return FormattableString.Invariant($" at {r.x:0},{r.y:0} {r.width:0}x{r.height:0}"); }

	static bool OnScreen(Rect r) { return r.xMax > 0 && r.yMax > 0 && r.xMin < UnityEngine.Screen.width && r.yMin < UnityEngine.Screen.height; }

	// A room object of the screenplay scene in a camera's view (its place, the part of its texture shown), or a
	// character (place, facing, the animation playing).
	static string Shown(GameObject g)
	{
		int i = Data.aSceneObj == null ? -1 : Data.aSceneObj.IndexOf(g);
		Vector3 p = g.transform.position;
		// Only objects registered in Data.aSceneObj that lie in front of some camera and inside
		// its viewport are described.
		if (i < 0 || !Camera.allCameras.Any(c => { Vector3 v = c.WorldToViewportPoint(p); return v.z > 0 && v.x >= 0 && v.x <= 1 && v.y >= 0 && v.y <= 1; })) return null;
		// aSceneIndex holds the screenplay row at the same position, and column 1 of that row
		// gives the reported name.
		string name = Data.aObj[(int)Data.aSceneIndex[i], 1];
		Renderer r = g.GetComponent<Renderer>();
		Animation anim = g.GetComponent<Animation>();
		// Characters are reported even without a renderer, with ground position x and z, facing,
		// and each enabled animation state.
		if (g.GetComponent<SetCharacterAnimations>())
			return string.Format(CultureInfo.InvariantCulture, "character {0} at {1:0.#},{2:0.#} facing {3:0}", name, p.x, p.z, g.transform.eulerAngles.y)
				+ string.Concat(anim.Cast<AnimationState>().Where(s => s.enabled).Select(s => " playing " + s.name));
		if (!r || !r.enabled) return null;
		Vector2 o = r.material.mainTextureOffset;
		return string.Format(CultureInfo.InvariantCulture, "object {0} at {1:0.#},{2:0.#},{3:0.#}", name, p.x, p.y, p.z)
			+ (o != Vector2.zero ? string.Format(CultureInfo.InvariantCulture, " texture offset {0:0.##},{1:0.##}", o.x, o.y) : "");
	}

	// What a player sees: visible GUI texts and textures, panels in front of the camera, sounds (and their volume) and
	// videos, lights, the room's objects and characters.
	public static string Describe()
	{
		var sb = new System.Text.StringBuilder();
		sb.AppendLine("level " + Application.loadedLevelName);
		foreach (GameObject g in UnityHost.Objects.Where(o => o.activeInHierarchy))
		{
			GUIText t = g.GetComponent<GUIText>();
			if (t && t.enabled && !string.IsNullOrEmpty(t.text) && OnScreen(t.GetScreenRect())) sb.AppendLine("text " + g.name + ": " + t.text.Replace("\n", " / ") + At(t.GetScreenRect()) + " size " + t.fontSize);
			GUITexture x = g.GetComponent<GUITexture>();
			if (x && x.enabled && x.texture && x.GetScreenRect().width > 0 && OnScreen(x.GetScreenRect())) sb.AppendLine("texture " + g.name + ": " + x.texture.name + At(x.GetScreenRect()));
			UnityEngine.UI.Text ui = g.GetComponent<UnityEngine.UI.Text>();
			if (ui && ui.enabled && !string.IsNullOrEmpty(ui.text) && OnScreen(UiRect(g.transform))) sb.AppendLine("ui " + g.name + ": " + ui.text.Replace("\n", " / "));
			Renderer r = g.GetComponent<Renderer>();
			// A renderer counts as a world object only without a GUIText or GUITexture on it and
			// with a main texture. It is placed where the top camera shows its position.
			Vector3? v = r && r.enabled && !x && !t && r.material.mainTexture ? Seen(g.transform.position) : null;
			if (v != null) sb.AppendLine(FormattableString.Invariant($"object {g.name}: {r.material.mainTexture.name} at {v.Value.x:0},{v.Value.y:0} turn {g.transform.eulerAngles.z:0} layer {g.layer} offset {r.material.mainTextureOffset.x:0.##},{r.material.mainTextureOffset.y:0.##}"));
			UnityEngine.UI.Image im = g.GetComponent<UnityEngine.UI.Image>();
			if (im && im.enabled && im.mainTexture && OnScreen(UiRect(g.transform))) sb.AppendLine(FormattableString.Invariant($"image {g.name}: {im.mainTexture.name} {im.rectTransform.rect.width * g.transform.lossyScale.x:0}x{im.rectTransform.rect.height * g.transform.lossyScale.y:0}"));
			foreach (AudioSource a in g.GetComponents<AudioSource>().Where(a => a.isPlaying)) sb.AppendLine("sound " + a.clip.name + " volume " + a.volume.ToString("0.##", CultureInfo.InvariantCulture));
			if (g.GetComponent<Light>() && g.GetComponent<Light>().enabled) sb.AppendLine("light " + g.name);
			string shown = Shown(g);
			if (shown != null) sb.AppendLine(shown);
			foreach (MMT.MobileMovieTexture m in g.GetComponents<MMT.MobileMovieTexture>().Where(m => m.IsPlaying)) sb.AppendLine("video " + m.Path);
			Camera cam = Data.MGS ? Data.MGS.Cam2D : null;
			// A Panel counts as shown when it is within one unit of the 2D camera's x and y, where
			// MenuLoadSavePanel.Show and MenuOptionsPanel.Show put it; Hide moves them 12000 away.
			if (cam && g.name.StartsWith("Panel") && g.GetComponent<MonoBehaviour>() && Mathf.Abs(g.transform.position.x - cam.transform.position.x) < 1 && Mathf.Abs(g.transform.position.y - cam.transform.position.y) < 1)
				sb.AppendLine("panel " + g.name);
		}
		// Pending alerts come last, each with its buttons, which "answer" picks by index.
		foreach (AndroidBridge.Alert al in AndroidBridge.PendingAlerts) sb.AppendLine("alert " + al.Title + ": " + al.Message + " [" + string.Join(" | ", al.Buttons) + "]");
		return sb.ToString();
	}
}
