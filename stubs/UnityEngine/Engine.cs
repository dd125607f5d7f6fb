// Stand-in for Unity's player loop and its static services (Time, Input, Screen, Application with level
// loading, PlayerPrefs, Resources from the parts' Resources folders, Debug, QualitySettings). UnityHost is the
// face the start uses to do Unity's part: register level builders, step frames and deliver input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class UnityHost
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
		internal static int loading;
		static readonly List<(float at, Action act)> later = new List<(float, Action)>();
		public static readonly Dictionary<string, Action> Levels = new Dictionary<string, Action>();
		public static readonly List<string> ResourceFolders = new List<string>();
		public static bool QuitRequested;
		public static int Frame;
		public static Action<Exception> OnError = e => Console.Error.WriteLine(e);

		public static IEnumerable<GameObject> Objects { get { return objects.ToList(); } }
		internal static IEnumerable<Component> AllComponents() { return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToList(); }
		internal static void Later(float t, Action a) { later.Add((Time.time + t, a)); }
		internal static void Report(Exception e, MonoBehaviour m, string where)
		{
			Debug.LogError(m.GetType().Name + "." + where + ": " + e.GetType().Name + ": " + e.Message);
			OnError?.Invoke(e);
		}
		public static Type FindType(string name)
		{
			foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = asm.GetType(name) ?? asm.GetType("UnityEngine." + name);
				if (t != null) return t;
			}
			return null;
		}

		// A prefab or loaded asset: a GameObject that is not in the scene.
		public static GameObject Asset(string name) { return new GameObject(name, true); }

		// Objects made between BeginLoad and EndLoad get Awake only at EndLoad, once their fields are set, as in a scene.
		public static void BeginLoad() { loading++; }
		public static void EndLoad()
		{
			if (--loading > 0) return;
			List<MonoBehaviour> list = pendingAwake.ToList();
			pendingAwake.Clear();
			foreach (MonoBehaviour m in list) if (!m.destroyed && m.gameObject.activeInHierarchy) { if (!m.awoken) { m.awoken = true; m.Message("Awake"); } }
			foreach (MonoBehaviour m in list) if (!m.destroyed && m.gameObject.activeInHierarchy && m.enabled) m.Message("OnEnable");
		}

		public static void LoadLevelNow(string name)
		{
			if (!Levels.TryGetValue(name, out Action build)) throw new ArgumentException("no level named " + name);
			foreach (GameObject g in objects.Where(g => g.transform.parent == null && !g.keep).ToList()) g.DestroyTree();
			Application.loadedLevelName = name;
			BeginLoad();
			try { build(); } finally { EndLoad(); }
			foreach (MonoBehaviour m in behaviours.ToList()) if (m.gameObject.activeInHierarchy) m.Message("OnLevelWasLoaded");
		}

		// One frame of Unity's player loop.
		public static void Step(float dt)
		{
			Frame++;
			Time.unscaledDeltaTime = dt;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += dt;
			foreach (var l in later.Where(l => l.at <= Time.time).ToList()) { later.Remove(l); l.act(); }
			Pointer.Deliver();
			foreach (MonoBehaviour m in behaviours.ToList()) m.Tick("Update");
			foreach (MonoBehaviour m in behaviours.ToList()) m.StepCoroutines();
			foreach (MonoBehaviour m in behaviours.ToList()) m.Tick("LateUpdate");
			foreach (Component c in objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).ToList()) if (c is IFrameStep s) s.FrameStep(Time.deltaTime);
			Input.EndFrame();
		}
	}

	internal interface IFrameStep { void FrameStep(float dt); }

	public static class Time
	{
		public static float deltaTime = 0.02f, unscaledDeltaTime = 0.02f, time, realtimeSinceStartup, timeScale = 1, fixedDeltaTime = 0.02f;
		public static int frameCount { get { return UnityHost.Frame; } }
	}

	public static class Screen
	{
		public static int width = 1024, height = 768;
		public static int sleepTimeout = SleepTimeout.SystemSetting;
		public static float dpi = 132;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
		public static bool fullScreen = true;
	}
	public static class SleepTimeout { public const int NeverSleep = -1, SystemSetting = -2; }
	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = 3 }

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		/// <summary>
		/// Unity reports intermediate load progress while an asynchronous load runs; this stub
		/// gives only 0 before the load and 1 after it.
		/// </summary>
		public float progress { get { return isDone ? 1 : 0; } }
		/// <summary>
		/// Unity holds an asynchronous load short of activation while this is false; here
		/// LoadLevelAsync never reads the field, so the level always loads.
		/// </summary>
		public bool allowSceneActivation = true;
		internal override bool KeepWaiting { get { return !isDone; } }
	}

	public static class Application
	{
		/// <summary>
		/// In Unity the platform is read-only and reflects the device the game runs on; here it is
		/// a writable field that starts as Android, and isEditor and isMobilePlatform follow
		/// whatever it is set to.
		/// </summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string persistentDataPath = "", dataPath = "", streamingAssetsPath = "", temporaryCachePath = "";
		public static string identifier = "com.example.adventure", bundleIdentifier = "com.example.adventure", version = "1.0";
		public static string loadedLevelName = "";
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static bool isEditor { get { return platform == RuntimePlatform.OSXEditor || platform == RuntimePlatform.WindowsEditor; } }
		public static bool isMobilePlatform { get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; } }
		public static readonly List<string> OpenedURLs = new List<string>();

		/// <summary>
		/// Unity finishes a LoadLevel call at the end of the current frame; here the old objects
		/// are destroyed and the new level is built before this call returns.
		/// </summary>
		public static void LoadLevel(string name) { UnityHost.LoadLevelNow(name); }
		// The level loads at the end of the next frame, as Unity's asynchronous load does.
		public static AsyncOperation LoadLevelAsync(string name)
		{
			AsyncOperation op = new AsyncOperation();
			UnityHost.Later(0, () => { UnityHost.LoadLevelNow(name); op.isDone = true; });
			return op;
		}
		/// <summary>
		/// Unity closes the player on Quit; here only QuitRequested is set and a line is logged, so
		/// the loop keeps running unless the host checks the flag.
		/// </summary>
		public static void Quit() { Debug.Log("Application.Quit"); UnityHost.QuitRequested = true; }
		/// <summary>
		/// No browser is opened: the URL is only recorded in OpenedURLs and printed.
		/// </summary>
		public static void OpenURL(string url) { OpenedURLs.Add(url); Console.WriteLine("OpenURL " + url); }
	}
	public enum SystemLanguage { English = 10, German = 15, French = 14, Spanish = 34, Italian = 21, Unknown = 42 }

	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string loadedFrom;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }
		static Dictionary<string, string> Values
		{
			get
			{
				if (values != null && loadedFrom == FilePath) return values;
				values = new Dictionary<string, string>();
				loadedFrom = FilePath;
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						int i = line.IndexOf('\t');
						if (i > 0) values[Uri.UnescapeDataString(line.Substring(0, i))] = Uri.UnescapeDataString(line.Substring(i + 1));
					}
				return values;
			}
		}
		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
			File.WriteAllLines(FilePath, Values.Select(kv => Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(kv.Value)));
		}
		/// <summary>
		/// Unity keeps preferences in memory until Save or quit; here every Set, DeleteKey and
		/// DeleteAll rewrites the whole file at once.
		/// </summary>
		static void Set(string k, string v) { Values[k] = v; Save(); }
		public static void SetString(string k, string v) { Set(k, v); }
		public static void SetInt(string k, int v) { Set(k, v.ToString()); }
		public static void SetFloat(string k, float v) { Set(k, v.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
		public static string GetString(string k) { return GetString(k, ""); }
		public static string GetString(string k, string d) { return Values.TryGetValue(k, out string v) ? v : d; }
		public static int GetInt(string k) { return GetInt(k, 0); }
		/// <summary>
		/// Unity stores each key with its type and returns the default when GetInt finds a string;
		/// here all values are kept as text, so a string such as "5" saved with SetString reads
		/// back as 5.
		/// </summary>
		public static int GetInt(string k, int d) { return Values.TryGetValue(k, out string v) && int.TryParse(v, out int i) ? i : d; }
		public static float GetFloat(string k) { return GetFloat(k, 0); }
		public static float GetFloat(string k, float d) { return Values.TryGetValue(k, out string v) && float.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float f) ? f : d; }
		public static bool HasKey(string k) { return Values.ContainsKey(k); }
		public static void DeleteKey(string k) { Values.Remove(k); Save(); }
		public static void DeleteAll() { Values.Clear(); Save(); }
	}

	public static class Resources
	{
		static string FindFile(string path)
		{
			foreach (string root in UnityHost.ResourceFolders)
			{
				string full = Path.Combine(root, path);
				string dir = Path.GetDirectoryName(full);
				if (!Directory.Exists(dir)) continue;
				string hit = Directory.GetFiles(dir, Path.GetFileName(full) + ".*").FirstOrDefault(f => !f.EndsWith(".meta"));
				if (hit != null) return hit;
			}
			return null;
		}
		public static Object Load(string path) { return Load(path, null); }
		public static Object Load(string path, Type type)
		{
			string file = FindFile(path);
			if (file == null) return null;
			return FromBytes(Path.GetFileNameWithoutExtension(file), Path.GetExtension(file).ToLowerInvariant(), File.ReadAllBytes(file), type);
		}
		// An asset from its file's bytes, by the file's extension.
		internal static Object FromBytes(string name, string ext, byte[] bytes, Type type)
		{
			if (ext == ".png" || ext == ".jpg") return Texture2D.FromFile(name, bytes);
			if (ext == ".wav") return AudioClip.FromWav(name, bytes);
			// a character model file: the model (GameObject) holding its clip, or the clip itself when asked for it
			if (ext == ".anim") { AnimationClip clip = AnimationClip.FromFile(name, bytes); return type == typeof(AnimationClip) ? clip : (Object)(GameObject)clip; }
			if (ext == ".asset" && type != null && typeof(ScriptableObject).IsAssignableFrom(type) || ext == ".asset" && type == null) return AssetFile.Load(name, bytes, type);
			return new TextAsset(name, bytes);
		}
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		/// <summary>
		/// Nothing is unloaded here; the operation is returned already done.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
	}

	// Unity's AssetBundle: here a bundle file is a zip archive of asset files, loaded by name as Resources does.
	public class AssetBundle : Object
	{
		readonly Dictionary<string, (string ext, byte[] bytes)> entries = new Dictionary<string, (string, byte[])>();
		public static AssetBundle CreateFromFile(string path)
		{
			if (!File.Exists(path)) return null;
			AssetBundle b = new AssetBundle { name = Path.GetFileNameWithoutExtension(path) };
			try
			{
				using var zip = System.IO.Compression.ZipFile.OpenRead(path);
				foreach (var e in zip.Entries.Where(e => e.Name != ""))
				{
					using var ms = new MemoryStream();
					using (Stream st = e.Open()) st.CopyTo(ms);
					string n = e.FullName.Replace('\\', '/');
					b.entries[n.Substring(0, n.Length - Path.GetExtension(n).Length)] = (Path.GetExtension(n).ToLowerInvariant(), ms.ToArray());
				}
			}
			catch (InvalidDataException) { Debug.LogError("not an AssetBundle: " + path); return null; }
			return b;
		}
		public static AssetBundle LoadFromFile(string path) { return CreateFromFile(path); }
		public Object Load(string name) { return Load(name, null); }
		public Object Load(string name, Type type) { return entries.TryGetValue(name, out var e) ? Resources.FromBytes(Path.GetFileName(name), e.ext, e.bytes, type) : null; }
		public Object LoadAsset(string name) { return Load(name); }
		/// <summary>
		/// The argument is ignored here: objects already loaded from the bundle stay alive, whereas
		/// Unity destroys them when it is true.
		/// </summary>
		public void Unload(bool unloadAllLoadedObjects) { entries.Clear(); }
	}

	// A ScriptableObject asset on disk: "field=value" lines; the type comes from a "type=" line.
	internal static class AssetFile
	{
		public static Object Load(string name, byte[] bytes, Type type)
		{
			var lines = System.Text.Encoding.UTF8.GetString(bytes).Split('\n').Select(l => l.Trim()).Where(l => l.Contains('='));
			var map = lines.ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1));
			type = type ?? UnityHost.FindType(map["type"]);
			ScriptableObject o = ScriptableObject.CreateInstance(type);
			o.name = name;
			foreach (var kv in map)
			{
				var f = type.GetField(kv.Key);
				if (f != null) f.SetValue(o, System.Convert.ChangeType(kv.Value, f.FieldType, System.Globalization.CultureInfo.InvariantCulture));
			}
			return o;
		}
	}

	public static class Debug
	{
		public static readonly List<string> Lines = new List<string>();
		public static bool Echo = true;
		public static void Log(object message) { string s = message?.ToString() ?? "Null"; Lines.Add(s); if (Echo) Console.WriteLine(s); }
		/// <summary>
		/// The context object is dropped; Unity uses it to highlight that object in the editor.
		/// </summary>
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Log("Warning: " + message); }
		public static void LogError(object message) { Log("Error: " + message); }
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogException(Exception e) { LogError(e); }
		/// <summary>
		/// These draw nothing here, unlike Unity, which draws the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 a, Vector3 b) { }
		public static void DrawRay(Vector3 a, Vector3 b) { }
		public static void DrawRay(Vector3 a, Vector3 b, Color c) { }
	}

	public enum BlendWeights { OneBone = 1, TwoBones = 2, FourBones = 4 }
	public static class QualitySettings
	{
		public static int antiAliasing, pixelLightCount = 1;
		public static BlendWeights blendWeights = BlendWeights.TwoBones;
	}
}
