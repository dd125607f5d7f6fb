// Stand-in for Unity's built-in components and assets (GUITexture, GUIText, Renderer, Material, Texture2D,
// Collider, Physics, Camera, Light, AudioSource, AudioClip, Animation, NavMeshAgent and NavMesh layers, TextAsset, WWW):
// plain state with the work the game relies on (screen rects, ray hits, sound time, clip time, walking).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width, height;
		public FilterMode filterMode;
		public TextureWrapMode wrapMode;
	}
	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum TextureWrapMode { Repeat, Clamp }
	public enum TextureFormat { ARGB32 = 5, RGB24 = 3, RGBA32 = 4 }
	public class Texture2D : Texture
	{
		public byte[] data;
		public Texture2D(int w, int h) { width = w; height = h; }
		public Texture2D(int w, int h, TextureFormat f, bool mip) : this(w, h) { }
		internal static Texture2D FromFile(string name, byte[] bytes)
		{
			Texture2D t = new Texture2D(0, 0) { name = name };
			t.LoadImage(bytes);
			return t;
		}
		/// <summary>
		/// Unlike Unity, which decodes PNG or JPG data into pixels and returns false on bad data,
		/// this stub only keeps the bytes, reads width and height from a PNG header, and returns
		/// true for any non-empty array.
		/// </summary>
		public bool LoadImage(byte[] bytes)
		{
			data = bytes;
			if (bytes.Length >= 24 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G')
			{
				width = bytes[16] << 24 | bytes[17] << 16 | bytes[18] << 8 | bytes[19];
				height = bytes[20] << 24 | bytes[21] << 16 | bytes[22] << 8 | bytes[23];
				return true;
			}
			return bytes.Length > 0;
		}
		/// <summary>
		/// Unity encodes the texture's current pixels. This stub hands back the bytes last given to
		/// LoadImage, or null if none were given, and Apply does nothing.
		/// </summary>
		public byte[] EncodeToPNG() { return data; }
		public void Apply() { }
	}
	public class Sprite : Object
	{
		public Texture2D texture;
		public Rect rect;
		public static Sprite Create(Texture2D t, Rect r, Vector2 pivot) { return new Sprite { texture = t, rect = r, name = t ? t.name : "" }; }
	}
	public class Font : Object { }
	public class Shader : Object { public static Shader Find(string n) { return new Shader { name = n }; } }
	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset, mainTextureScale = Vector2.one;
		public Shader shader;
		readonly Dictionary<string, object> props = new Dictionary<string, object>();
		public Material() { }
		/// <summary>
		/// Unity's copy constructor copies the shader and every property. This stub copies only
		/// color, main texture, offset and scale, so the copy has a null shader and none of the
		/// named properties.
		/// </summary>
		public Material(Material m) { color = m.color; mainTexture = m.mainTexture; mainTextureOffset = m.mainTextureOffset; mainTextureScale = m.mainTextureScale; }
		public void SetTextureOffset(string n, Vector2 o) { if (n == "_MainTex") mainTextureOffset = o; else props[n + "offset"] = o; }
		public void SetTexture(string n, Texture t) { if (n == "_MainTex") mainTexture = t; else props[n] = t; }
		public Texture GetTexture(string n) { return n == "_MainTex" ? mainTexture : props.TryGetValue(n, out object o) ? o as Texture : null; }
		public void SetColor(string n, Color c) { if (n == "_Color") color = c; else props[n] = c; }
		public void SetFloat(string n, float f) { props[n] = f; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material mat;
		public Material material { get { return mat ?? (mat = new Material()); } set { mat = value; } }
		/// <summary>
		/// In Unity, material gives the renderer its own instance while sharedMaterial gives the
		/// shared asset. Here both return the same object, so a change through either one shows
		/// through the other.
		/// </summary>
		public Material sharedMaterial { get { return material; } set { material = value; } }
		/// <summary>
		/// Unity returns all of the renderer's materials. This stub always returns one, and a set
		/// keeps only the first element.
		/// </summary>
		public Material[] materials { get { return new[] { material }; } set { material = value.FirstOrDefault(); } }
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
		public int sortingOrder;
		internal override Component CloneComponent() { Renderer r = (Renderer)base.CloneComponent(); if (mat != null) r.mat = new Material(mat); return r; }
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }

	public abstract class GUIElement : Behaviour
	{
		public abstract Rect GetScreenRect();
		public bool HitTest(Vector3 p) { return gameObject.activeInHierarchy && GetScreenRect().Contains(p); }
		public bool HitTest(Vector3 p, Camera c) { return HitTest(p); }
	}
	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		// Unity's rule: the viewport position and scale of the transform, plus the pixel inset.
		public override Rect GetScreenRect()
		{
			Vector3 p = transform.position, s = transform.lossyScale;
			float w = s.x * Screen.width, h = s.y * Screen.height;
			return new Rect(p.x * Screen.width - w / 2 + pixelInset.x, p.y * Screen.height - h / 2 + pixelInset.y, w + pixelInset.width, h + pixelInset.height);
		}
	}
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum TextAlignment { Left, Center, Right }
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
	public class GUIText : GUIElement
	{
		public string text = "";
		public int fontSize = 16;
		public Vector2 pixelOffset;
		public TextAnchor anchor = TextAnchor.UpperLeft;
		public TextAlignment alignment;
		public float lineSpacing = 1;
		public FontStyle fontStyle;
		public Font font;
		public Color color = Color.white;
		public Material material = new Material();
		public bool richText = true;
		// The text's box: about half a font size a character and one font size a line, placed by its anchor.
		public override Rect GetScreenRect()
		{
			string[] lines = (text ?? "").Split('\n');
			float w = lines.Max(l => l.Length) * fontSize * 0.5f, h = lines.Length * fontSize * lineSpacing;
			Vector3 p = transform.position;
			float x = p.x * Screen.width + pixelOffset.x, y = p.y * Screen.height + pixelOffset.y;
			int a = (int)anchor;
			x -= (a % 3) * w / 2;
			y -= (2 - a / 3) * h / 2;
			return new Rect(x, y, w, h);
		}
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 c, Vector3 s) { center = c; size = s; }
		public Vector3 extents { get { return size * 0.5f; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
		public bool Contains(Vector3 p) { Vector3 a = min, b = max; return p.x >= a.x && p.x <= b.x && p.y >= a.y && p.y <= b.y && p.z >= a.z && p.z <= b.z; }
	}
	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public virtual Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
		/// <summary>
		/// Unity tests each collider's real shape, so a sphere, capsule or mesh is tested as
		/// itself. This stub tests only the axis-aligned bounds box. A ray starting inside that box
		/// hits at distance 0, where Unity does not detect a collider that contains the ray's
		/// origin.
		/// </summary>
		internal bool Raycast(Ray r, out float dist)
		{
			Bounds b = bounds;
			Vector3 mn = b.min, mx = b.max;
			float t0 = 0, t1 = float.MaxValue;
			dist = 0;
			for (int i = 0; i < 3; i++)
			{
				float o = r.origin[i], d = r.direction[i];
				if (Math.Abs(d) < 1e-8f) { if (o < mn[i] || o > mx[i]) return false; continue; }
				float a = (mn[i] - o) / d, c = (mx[i] - o) / d;
				if (a > c) { float t = a; a = c; c = t; }
				t0 = Math.Max(t0, a); t1 = Math.Min(t1, c);
				if (t0 > t1) return false;
			}
			dist = t0;
			return true;
		}
	}
	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		public override Bounds bounds { get { return new Bounds(transform.TransformPoint(center), Vector3.Scale(size, transform.lossyScale).Abs()); } }
	}
	public class MeshCollider : BoxCollider { }
	public class SphereCollider : BoxCollider { public float radius = 0.5f; }
	public class CapsuleCollider : BoxCollider { }

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform { get { return collider ? collider.transform : null; } }
	}
	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask m) { return m.value; }
		public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
		/// <summary>
		/// Unity reads the project's layer names. This stub knows only the names in the enum below,
		/// and any other name gives -1.
		/// </summary>
		public static int NameToLayer(string n) { return Enum.TryParse(n, out KnownLayers l) ? (int)l : -1; }
		enum KnownLayers { Default = 0, Scene3D = 8, Scene2D, Objects, Klick_Masks, Interface, Vordergrund, Objects3D = 15, ObjectsFG = 19 }
	}
	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.MaxValue, -1); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float max) { return Raycast(ray, out hit, max, -1); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float max, int mask)
		{
			hit = default;
			float best = max;
			foreach (Collider c in UnityHost.AllComponents().OfType<Collider>())
			{
				if (!c.enabled || (mask & (1 << c.gameObject.layer)) == 0) continue;
				if (c.Raycast(ray, out float d) && d <= best) { best = d; hit = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d) }; }
			}
			return hit.collider != null;
		}
		public static RaycastHit[] RaycastAll(Ray ray)
		{
			var hits = new List<RaycastHit>();
			foreach (Collider c in UnityHost.AllComponents().OfType<Collider>())
				if (c.enabled && c.Raycast(ray, out float d)) hits.Add(new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d) });
			return hits.OrderBy(h => h.distance).ToArray();
		}
	}

	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }
	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5, fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000, depth;
		public int cullingMask = -1;
		public Rect rect = new Rect(0, 0, 1, 1);
		public Color backgroundColor;
		public CameraClearFlags clearFlags;
		/// <summary>
		/// Unity returns null when no enabled camera is tagged MainCamera. This stub then falls
		/// back to the first enabled camera.
		/// </summary>
		public static Camera main { get { return allCameras.FirstOrDefault(c => c.tag == "MainCamera") ?? allCameras.FirstOrDefault(); } }
		public static Camera[] allCameras { get { return UnityHost.AllComponents().OfType<Camera>().Where(c => c.enabled).ToArray(); } }
		public Rect pixelRect { get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); } }
		public float pixelWidth { get { return pixelRect.width; } }
		public float pixelHeight { get { return pixelRect.height; } }
		public float aspect { get { return pixelRect.height == 0 ? 1 : pixelRect.width / pixelRect.height; } }
		Matrix4x4? projection;
		// The perspective projection Unity computes (or the one set), read by ScrollCamera for its vanishing point.
		public Matrix4x4 projectionMatrix
		{
			get
			{
				if (projection.HasValue) return projection.Value;
				Matrix4x4 m = new Matrix4x4();
				float f = 1 / (float)Math.Tan(fieldOfView * Math.PI / 360);
				m.m00 = orthographic ? 1 / (orthographicSize * aspect) : f / aspect;
				m.m11 = orthographic ? 1 / orthographicSize : f;
				m.m22 = -(farClipPlane + nearClipPlane) / (farClipPlane - nearClipPlane);
				m.m23 = -2 * farClipPlane * nearClipPlane / (farClipPlane - nearClipPlane);
				m.m32 = -1;
				return m;
			}
			set { projection = value; }
		}
		public void ResetProjectionMatrix() { projection = null; }
		// Half the view's height at distance z in front of the camera.
		float HalfHeight(float z) { return orthographic ? orthographicSize : z * (float)Math.Tan(fieldOfView * Math.PI / 360); }
		public Vector3 WorldToViewportPoint(Vector3 w)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (w - transform.position);
			float hh = HalfHeight(l.z);
			if (hh == 0) return new Vector3(0.5f, 0.5f, l.z);
			return new Vector3(0.5f + l.x / (hh * aspect) / 2, 0.5f + l.y / hh / 2, l.z);
		}
		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			float hh = HalfHeight(v.z);
			Vector3 l = new Vector3((v.x - 0.5f) * 2 * hh * aspect, (v.y - 0.5f) * 2 * hh, v.z);
			return transform.position + transform.rotation * l;
		}
		public Vector3 WorldToScreenPoint(Vector3 w) { return ViewportToScreenPoint(WorldToViewportPoint(w)); }
		public Vector3 ScreenToWorldPoint(Vector3 s) { return ViewportToWorldPoint(ScreenToViewportPoint(s)); }
		public Vector3 ViewportToScreenPoint(Vector3 v) { Rect r = pixelRect; return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z); }
		public Vector3 ScreenToViewportPoint(Vector3 s) { Rect r = pixelRect; return new Vector3((s.x - r.x) / r.width, (s.y - r.y) / r.height, s.z); }
		public Ray ScreenPointToRay(Vector3 s)
		{
			Vector3 v = ScreenToViewportPoint(s);
			if (orthographic) { Vector3 o = ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane)); return new Ray(o, transform.forward); }
			Vector3 far = ViewportToWorldPoint(new Vector3(v.x, v.y, 1));
			return new Ray(transform.position, (far - transform.position).normalized);
		}
		public Ray ViewportPointToRay(Vector3 v) { return ScreenPointToRay(ViewportToScreenPoint(v)); }
	}

	public enum LightType { Spot, Directional, Point }
	public class Light : Behaviour
	{
		public float intensity = 1, range = 10, spotAngle = 30;
		public Color color = Color.white;
		public LightType type = LightType.Point;
	}

	public class AudioClip : Object
	{
		public float length;
		public int frequency = 44100, channels = 1, samples;
		internal static AudioClip FromWav(string name, byte[] b)
		{
			AudioClip c = new AudioClip { name = name };
			int i = 12;
			int byteRate = 0, data = 0;
			while (i + 8 <= b.Length)
			{
				string id = System.Text.Encoding.ASCII.GetString(b, i, 4);
				int size = BitConverter.ToInt32(b, i + 4);
				if (id == "fmt ") { c.channels = BitConverter.ToInt16(b, i + 10); c.frequency = BitConverter.ToInt32(b, i + 12); byteRate = BitConverter.ToInt32(b, i + 16); }
				if (id == "data") data = size;
				i += 8 + size + (size & 1);
			}
			if (byteRate > 0) c.length = (float)data / byteRate;
			c.samples = (int)(c.length * c.frequency);
			return c;
		}
		public static AudioClip Create(string name, int samples, int channels, int frequency, bool stream) { return new AudioClip { name = name, samples = samples, channels = channels, frequency = frequency, length = (float)samples / frequency }; }
	}
	public enum AudioRolloffMode { Logarithmic, Linear, Custom }
	public class AudioSource : Behaviour, IFrameStep
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1, time, panStereo, spatialBlend, minDistance = 1, maxDistance = 500;
		public bool loop, mute, playOnAwake = true, ignoreListenerPause;
		public int priority = 128;
		public AudioRolloffMode rolloffMode;
		bool playing, paused;
		public bool isPlaying { get { return playing && !paused; } }
		public void Play() { if (clip == null) return; playing = true; paused = false; time = 0; }
		/// <summary>
		/// Unity waits the given delay before playing. This stub ignores the delay, and PlayOneShot
		/// ignores its volume scale. No sound is produced: only time and the list of one-shots
		/// advance in FrameStep.
		/// </summary>
		public void Play(ulong delay) { Play(); }
		public void PlayOneShot(AudioClip c) { PlayOneShot(c, 1); }
		public void PlayOneShot(AudioClip c, float scale) { if (c != null) OneShots.Add((c, 0f)); }
		internal readonly List<(AudioClip clip, float at)> OneShots = new List<(AudioClip, float)>();
		public void Stop() { playing = false; paused = false; time = 0; }
		public void Pause() { paused = true; }
		public void UnPause() { paused = false; }
		internal override void Added() { if (playOnAwake && clip != null && enabled) Play(); }
		public void FrameStep(float dt)
		{
			for (int i = OneShots.Count - 1; i >= 0; i--) { var o = OneShots[i]; o.at += dt; if (o.at >= o.clip.length) OneShots.RemoveAt(i); else OneShots[i] = o; }
			if (!isPlaying || !enabled) return;
			time += dt * Math.Abs(pitch);
			if (time >= clip.length) { if (loop && clip.length > 0) time %= clip.length; else { playing = false; time = 0; } }
		}
	}

	public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8, Clamp = 1 }
	public enum AnimationBlendMode { Blend, Additive }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }
	public enum QueueMode { CompleteOthers, PlayNow }
	public class AnimationClip : Object
	{
		public float length = 1, frameRate = 30;
		public WrapMode wrapMode;
		public bool legacy = true;
		// A clip file holds its length in seconds.
		internal static AnimationClip FromFile(string name, byte[] b)
		{
			float.TryParse(System.Text.Encoding.UTF8.GetString(b).Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float len);
			return new AnimationClip { name = name, length = len > 0 ? len : 1 };
		}
		// Loaded as a model (Resources.Load(...) as GameObject): an asset holding the clip in its Animation.
		public static implicit operator GameObject(AnimationClip c)
		{
			if (c == null) return null;
			GameObject g = UnityHost.Asset(c.name);
			Animation a = g.AddComponent<Animation>();
			a.AddClip(c, c.name.Contains("@") ? c.name.Substring(c.name.IndexOf('@') + 1) : c.name);
			a.clip = c;
			return g;
		}
	}
	public class AnimationState
	{
		public AnimationClip clip;
		public string name;
		public float time, speed = 1, weight, normalizedSpeed;
		public int layer;
		public bool enabled;
		public WrapMode wrapMode;
		public AnimationBlendMode blendMode;
		public float length { get { return clip.length; } }
		public float normalizedTime { get { return length == 0 ? 0 : time / length; } set { time = value * length; } }
		public void AddMixingTransform(Transform t) { }
	}
	public class Animation : Behaviour, IEnumerable, IFrameStep
	{
		readonly List<AnimationState> states = new List<AnimationState>();
		public AnimationClip clip;
		public bool playAutomatically = true, animatePhysics;
		public WrapMode wrapMode;
		public AnimationState this[string name] { get { return states.FirstOrDefault(s => s.name == name); } }
		public bool isPlaying { get { return states.Any(s => s.enabled); } }
		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }
		public int GetClipCount() { return states.Count; }
		public AnimationClip GetClip(string name) { return this[name]?.clip; }
		public void AddClip(AnimationClip c, string name)
		{
			states.RemoveAll(s => s.name == name);
			states.Add(new AnimationState { clip = c, name = name, wrapMode = c.wrapMode != WrapMode.Default ? c.wrapMode : wrapMode });
		}
		public void RemoveClip(string name) { states.RemoveAll(s => s.name == name); }
		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(PlayMode m) { return Play(); }
		public bool Play(string name) { return Play(name, PlayMode.StopSameLayer); }
		public bool Play(string name, PlayMode mode)
		{
			AnimationState s = this[name];
			if (s == null) return false;
			foreach (AnimationState o in states) if (o != s && (mode == PlayMode.StopAll || o.layer == s.layer)) { o.enabled = false; o.weight = 0; }
			s.enabled = true; s.weight = 1; s.time = 0;
			return true;
		}
		/// <summary>
		/// Unity fades in over time. This stub switches to the clip at once. Blend and the fade
		/// arguments below also take effect immediately, and PlayQueued and CrossFadeQueued play at
		/// once instead of waiting for the current clip.
		/// </summary>
		public void CrossFade(string name) { Play(name); }
		public void CrossFade(string name, float fade) { AnimationState s = this[name]; if (s != null && s.enabled && s.wrapMode == WrapMode.Loop) return; Play(name); }
		public void CrossFade(string name, float fade, PlayMode mode) { Play(name, mode); }
		public void Blend(string name, float weight = 1, float fade = 0.3f) { AnimationState s = this[name]; if (s != null) { s.enabled = true; s.weight = weight; } }
		public AnimationState CrossFadeQueued(string name) { Play(name); return this[name]; }
		public AnimationState PlayQueued(string name) { Play(name); return this[name]; }
		public void Stop() { foreach (AnimationState s in states) { s.enabled = false; s.time = 0; } }
		public void Stop(string name) { AnimationState s = this[name]; if (s != null) { s.enabled = false; s.time = 0; } }
		/// <summary>
		/// Unity applies the current animation state to the object here. This stub does nothing,
		/// and no clip ever moves a transform.
		/// </summary>
		public void Sample() { }
		public IEnumerator GetEnumerator() { return states.ToList().GetEnumerator(); }
		internal override void Added() { if (clip != null && this[clip.name] == null) AddClip(clip, clip.name); }
		public void FrameStep(float dt)
		{
			if (!enabled) return;
			foreach (AnimationState s in states.Where(s => s.enabled))
			{
				s.time += dt * s.speed;
				WrapMode w = s.wrapMode == WrapMode.Default ? wrapMode : s.wrapMode;
				if (s.time >= s.length && w != WrapMode.Loop && w != WrapMode.PingPong && w != WrapMode.ClampForever) { s.enabled = false; s.time = 0; }
			}
		}
		internal override Component CloneComponent()
		{
			Animation a = (Animation)base.CloneComponent();
			typeof(Animation).GetField("states", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(a, new List<AnimationState>());
			foreach (AnimationState s in states) a.AddClip(s.clip, s.name);
			return a;
		}
	}

	public class NavMeshPath
	{
		internal Vector3[] points = new Vector3[0];
		public Vector3[] corners { get { return points; } }
		public void ClearCorners() { points = new Vector3[0]; }
	}
	public class NavMeshAgent : Behaviour, IFrameStep
	{
		public float speed = 3.5f, angularSpeed = 120, acceleration = 8, stoppingDistance, radius = 0.5f, height = 2, baseOffset;
		public bool updateRotation = true, updatePosition = true, autoBraking = true, isStopped;
		public int walkableMask = -1, areaMask = -1;
		Vector3 dest;
		bool hasDest;
		public Vector3 destination { get { return dest; } set { SetDestination(value); } }
		/// <summary>
		/// Unity computes a path around obstacles on the baked NavMesh. This stub makes a
		/// two-corner straight line, so pathPending is always false and CalculatePath always
		/// succeeds.
		/// </summary>
		public bool SetDestination(Vector3 d) { dest = d; hasDest = true; isStopped = false; path = new NavMeshPath { points = new[] { transform.position, d } }; return true; }
		public NavMeshPath path = new NavMeshPath();
		public bool hasPath { get { return hasDest; } }
		public bool pathPending { get { return false; } }
		public float remainingDistance { get { return hasDest ? Vector3.Distance(Flat(transform.position), Flat(dest)) : 0; } }
		public Vector3 velocity { get; private set; }
		public Vector3 nextPosition { get { return transform.position; } set { } }
		static Vector3 Flat(Vector3 v) { return new Vector3(v.x, 0, v.z); }
		public bool CalculatePath(Vector3 target, NavMeshPath p) { p.points = new[] { transform.position, target }; return true; }
		public void Stop() { isStopped = true; velocity = Vector3.zero; }
		public void Stop(bool b) { Stop(); }
		public void Resume() { isStopped = false; }
		public void ResetPath() { hasDest = false; path.ClearCorners(); velocity = Vector3.zero; }
		public bool Warp(Vector3 p) { transform.position = p; ResetPath(); return true; }
		public void Move(Vector3 offset) { transform.position += offset; }
		public void FrameStep(float dt)
		{
			if (!enabled || !hasDest || isStopped) { velocity = Vector3.zero; return; }
			Vector3 to = dest - transform.position;
			to.y = 0;
			float step = speed * dt;
			if (to.magnitude <= Math.Max(step, stoppingDistance)) { if (updatePosition) transform.position = new Vector3(dest.x, transform.position.y, dest.z); velocity = Vector3.zero; hasDest = false; return; }
			if (NavMeshArea.Closed(transform.position + to.normalized * step, walkableMask)) { velocity = Vector3.zero; return; }
			velocity = to.normalized * speed;
			if (updatePosition) transform.position += to.normalized * step;
			if (updateRotation) transform.rotation = Quaternion.LookRotation(to.normalized);
		}
	}

	// A part of the baked NavMesh on a navigation layer (in Unity: objects marked Navigation Static with that layer):
	// its box (the object's position and size, on the ground) may only be walked by agents whose walkableMask has the layer.
	public class NavMeshArea : Component
	{
		public int layer;
		public Vector3 size = Vector3.one;
		internal static bool Closed(Vector3 p, int mask)
		{
			return UnityHost.AllComponents().OfType<NavMeshArea>().Any(a => (mask & (1 << a.layer)) == 0
				&& Math.Abs(p.x - a.transform.position.x) <= a.size.x / 2 && Math.Abs(p.z - a.transform.position.z) <= a.size.z / 2);
		}
	}

	public class TextAsset : Object
	{
		readonly byte[] content;
		public TextAsset() { content = new byte[0]; }
		public TextAsset(string text) { content = System.Text.Encoding.UTF8.GetBytes(text); }
		internal TextAsset(string name, byte[] b) { this.name = name; content = b; }
		public byte[] bytes { get { return content; } }
		public string text { get { return System.Text.Encoding.UTF8.GetString(content); } }
	}

	// file:// from disk at once; http:// fetched in the background from this machine.
	public class WWW : IDisposable
	{
		public string url, error;
		public byte[] bytes = new byte[0];
		volatile bool done;
		public bool isDone { get { return done; } }
		public float progress { get { return done ? 1 : 0; } }
		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }
		public Texture2D texture { get { Texture2D t = new Texture2D(2, 2) { name = Path.GetFileNameWithoutExtension(url) }; t.LoadImage(bytes); return t; } }
		public AudioClip audioClip { get { return AudioClip.FromWav(Path.GetFileNameWithoutExtension(url), bytes); } }
		/// <summary>
		/// Unity's WWW loads asynchronously while isDone stays false. This stub blocks the
		/// constructor until a file read or HTTP fetch is finished, so progress is only ever 0 or
		/// 1.
		/// </summary>
		public WWW(string url)
		{
			this.url = url;
			if (url.StartsWith("file://"))
			{
				string p = Uri.UnescapeDataString(url.Substring(7));
				if (File.Exists(p)) bytes = File.ReadAllBytes(p); else error = "Couldn't open file " + p;
				done = true;
				return;
			}
			if (Application.internetReachability == NetworkReachability.NotReachable) { error = "Cannot connect to destination host"; done = true; return; }
			// Fetched before the frame goes on: the start's frames run faster than real time and would outrun it.
			System.Threading.Tasks.Task.Run(async () =>
			{
				try
				{
					using var http = new System.Net.Http.HttpClient { Timeout = TimeSpan.FromSeconds(10) };
					var r = await http.GetAsync(url);
					bytes = await r.Content.ReadAsByteArrayAsync();
					if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
				}
				catch (Exception e) { error = e.Message; }
				done = true;
			}).Wait();
		}
		public void Dispose() { }
		public static string EscapeURL(string s) { return Uri.EscapeDataString(s); }
	}

	public static class Vector3Ext
	{
		public static Vector3 Abs(this Vector3 v) { return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z)); }
	}
}
