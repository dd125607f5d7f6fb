// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Transform, Behaviour,
// MonoBehaviour with its life cycle, coroutines and messages); plain .NET, driven by UnityHost.Step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Models scene objects as GameObjects registered in UnityHost.objects. Each GameObject holds a
	/// component list whose first entry is its Transform, and parent and child links give world
	/// position and rotation. MonoBehaviours join UnityHost.behaviours when added and get Awake,
	/// OnEnable, OnDisable and OnDestroy as activation changes, with message methods found by name
	/// through reflection. Tick and StepCoroutines are left for the host to call, for Start, Invoke
	/// timers, the phase message and coroutine steps. Destroy defers through UnityHost.Later, and
	/// Instantiate copies a whole tree and repoints public fields that refer into it.
	/// </summary>
	public class Object
	{
		internal bool destroyed;
		string _name;
		public virtual string name { get { return _name; } set { _name = value; } }
		public HideFlags hideFlags;

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed, bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object ob ? this == ob : (o == null && destroyed); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }
		/// <summary>
		/// Hash codes are not guaranteed unique, so two live objects can share an ID in this stub,
		/// unlike Unity, whose instance IDs are unique.
		/// </summary>
		public int GetInstanceID() { return base.GetHashCode(); }

		public static void Destroy(Object o) { Destroy(o, 0); }
		// As in Unity, the object goes at the end of the frame (or after t seconds), DestroyImmediate at once.
		public static void Destroy(Object o, float t)
		{
			if (o) UnityHost.Later(t, () => DestroyImmediate(o));
		}
		public static void DestroyImmediate(Object o)
		{
			if (!o) return;
			// A Transform passed here is only marked destroyed and stays in its object's component
			// list, whereas Unity refuses to destroy a Transform and logs an error telling you to
			// destroy the GameObject instead.
			if (o is GameObject go) go.DestroyTree();
			else if (o is Component c && !(c is Transform)) { c.gameObject.components.Remove(c); c.OnRemoved(); }
			else o.destroyed = true;
		}
		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o is Component c ? c.gameObject : o as GameObject;
			if (go) go.transform.root.gameObject.keep = true;
		}
		public static Object Instantiate(Object original) { return original.Clone(); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object o = original.Clone();
			Transform t = o is GameObject g ? g.transform : (o as Component)?.transform;
			if (t) { t.position = position; t.rotation = rotation; }
			return o;
		}
		public static T Instantiate<T>(T original) where T : Object { return (T)original.Clone(); }
		public static Object FindObjectOfType(Type t) { return UnityHost.AllComponents().FirstOrDefault(t.IsInstanceOfType); }
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object[] FindObjectsOfType(Type t) { return UnityHost.AllComponents().Where(t.IsInstanceOfType).ToArray(); }
		internal virtual Object Clone() { return (Object)MemberwiseClone(); }
	}

	/// <summary>
	/// Only None and HideAndDontSave exist in this stub, while Unity's enum also has
	/// HideInHierarchy, DontSave and its other flags.
	/// </summary>
	public enum HideFlags { None = 0, HideAndDontSave = 61 }
	public enum PrimitiveType { Sphere, Capsule, Cylinder, Cube, Plane, Quad }
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool keep, isAsset, selfActive = true;
		public int layer;
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, false) { }
		internal GameObject(string name, bool asset)
		{
			this.name = name;
			isAsset = asset;
			transform = new Transform();
			transform.gameObject = this;
			components.Add(transform);
			if (!asset) UnityHost.objects.Add(this);
		}
		public GameObject(string name, params Type[] types) : this(name) { foreach (Type t in types) AddComponent(t); }

		public bool activeSelf { get { return selfActive; } }
		public bool activeInHierarchy { get { return !destroyed && selfActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public void SetActive(bool value)
		{
			if (selfActive == value) return;
			bool was = activeInHierarchy;
			selfActive = value;
			if (was && !activeInHierarchy) foreach (GameObject g in transform.Tree()) foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList()) m.Deactivated();
			if (!was && activeInHierarchy) foreach (GameObject g in transform.Tree()) foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToList()) m.Activated();
		}
		public bool isStatic;

		public Component AddComponent(Type t)
		{
			Component c = (Component)Activator.CreateInstance(t);
			Serialized(c);
			c.gameObject = this;
			components.Add(c);
			c.Added();
			return c;
		}
		// As Unity's serializer leaves them: public strings, arrays and [Serializable] class fields are never null.
		internal static void Serialized(object o)
		{
			foreach (FieldInfo f in o.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				// Unlike Unity's serializer, this fills only public fields. It leaves null any
				// List<T>, any private [SerializeField] field and any [Serializable] class that is
				// declared inside a namespace.
				if (f.GetValue(o) != null || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute))) continue;
				Type t = f.FieldType;
				if (t == typeof(string)) f.SetValue(o, "");
				else if (t.IsArray && t.GetArrayRank() == 1) f.SetValue(o, System.Array.CreateInstance(t.GetElementType(), 0));
				else if (t.IsClass && t.IsSerializable && !typeof(Object).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null && t.Namespace == null) { object v = Activator.CreateInstance(t); f.SetValue(o, v); }
			}
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className) { return AddComponent(UnityHost.FindType(className)); }

		public Component GetComponent(Type t) { return components.FirstOrDefault(c => t.IsInstanceOfType(c) && !c.destroyed); }
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(string className) { Type t = UnityHost.FindType(className); return t == null ? null : GetComponent(t); }
		public Component[] GetComponents(Type t) { return components.Where(t.IsInstanceOfType).ToArray(); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		public Component GetComponentInChildren(Type t) { return transform.Tree().Where(g => g.activeInHierarchy).Select(g => g.GetComponent(t)).FirstOrDefault(c => c != null); }
		public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T)); }
		/// <summary>
		/// Inactive objects are included here, unlike Unity, whose GetComponentsInChildren without
		/// includeInactive skips them.
		/// </summary>
		public Component[] GetComponentsInChildren(Type t) { return transform.Tree().SelectMany(g => g.GetComponents(t)).ToArray(); }
		public T[] GetComponentsInChildren<T>() { return transform.Tree().SelectMany(g => g.GetComponents<T>()).ToArray(); }
		public Component GetComponentInParent(Type t) { for (Transform p = transform; p != null; p = p.parent) { Component c = p.gameObject.GetComponent(t); if (c != null) return c; } return null; }
		public T GetComponentInParent<T>() { return (T)(object)GetComponentInParent(typeof(T)); }

		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public void SendMessage(string method) { SendMessage(method, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string method, object value) { SendMessage(method, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string method, SendMessageOptions options) { SendMessage(method, null, options); }
		public void SendMessage(string method, object value, SendMessageOptions options)
		{
			bool found = false;
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToList())
				found |= m.Call(method, value);
			if (!found && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + method + " has no receiver on " + name);
		}
		/// <summary>
		/// Missing receivers are never reported here, while Unity's BroadcastMessage defaults to
		/// RequireReceiver and logs an error when nothing handles the message.
		/// </summary>
		public void BroadcastMessage(string method, object value = null) { foreach (GameObject g in transform.Tree().ToList()) g.SendMessage(method, value, SendMessageOptions.DontRequireReceiver); }

		public static GameObject Find(string name)
		{
			if (name == null) return null;
			if (name.Contains("/"))
			{
				string[] parts = name.TrimStart('/').Split('/');
				foreach (GameObject root in UnityHost.objects.Where(g => g.transform.parent == null && g.name == parts[0]).ToList())
				{
					Transform t = root.transform.Find(string.Join("/", parts.Skip(1)));
					if (parts.Length == 1) t = root.transform;
					if (t && t.gameObject.activeInHierarchy) return t.gameObject;
				}
				return null;
			}
			return UnityHost.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws for an
		/// undefined tag.
		/// </summary>
		public static GameObject FindWithTag(string tag) { return UnityHost.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return UnityHost.objects.Where(g => g.tag == tag && g.activeInHierarchy).ToArray(); }
		public static GameObject CreatePrimitive(PrimitiveType type)
		{
			// Every primitive gets a BoxCollider and no MeshFilter in this stub, unlike Unity,
			// which adds a MeshFilter with the shape's mesh and a matching collider, such as a
			// SphereCollider for a sphere.
			GameObject g = new GameObject(type.ToString());
			g.AddComponent<MeshRenderer>();
			g.AddComponent<BoxCollider>();
			return g;
		}

		internal void DestroyTree()
		{
			foreach (Transform child in transform.children.ToList()) child.gameObject.DestroyTree();
			foreach (Component c in components.ToList()) c.OnRemoved();
			if (transform.parent != null) transform.parent.children.Remove(transform);
			destroyed = true;
			UnityHost.objects.Remove(this);
		}

		internal override Object Clone() { return CloneTree(null, new Dictionary<Object, Object>()); }
		GameObject CloneTree(Transform parent, Dictionary<Object, Object> copies)
		{
			GameObject copy = new GameObject(name + (parent == null ? "(Clone)" : ""));
			copies[this] = copy;
			copies[transform] = copy.transform;
			copy.layer = layer; copy.tag = tag; copy.selfActive = selfActive;
			copy.transform.CopyFrom(transform);
			if (parent != null) copy.transform.SetParent(parent, false);
			UnityHost.BeginLoad();
			var map = new Dictionary<Component, Component>();
			foreach (Component c in components.Where(c => !(c is Transform)))
			{
				Component n = c.CloneComponent();
				n.gameObject = copy;
				copy.components.Add(n);
				copies[c] = map[c] = n;
			}
			copies[this] = copy;
			copies[transform] = copy.transform;
			foreach (Transform child in transform.children.ToList()) child.gameObject.CloneTree(copy.transform, copies);
			// As Unity's Instantiate: fields pointing into the copied tree point at the copies
			if (parent == null)
				foreach (MonoBehaviour m in copies.Values.OfType<MonoBehaviour>())
					foreach (FieldInfo f in m.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
						if (f.GetValue(m) is Object o && copies.TryGetValue(o, out Object c)) f.SetValue(m, c);
			foreach (Component n in map.Values) n.Added();
			UnityHost.EndLoad();
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Component GetComponent(Type t) { return gameObject.GetComponent(t); }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(string t) { return gameObject.GetComponent(t); }
		public Component[] GetComponents(Type t) { return gameObject.GetComponents(t); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public Component GetComponentInChildren(Type t) { return gameObject.GetComponentInChildren(t); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
		public Component[] GetComponentsInChildren(Type t) { return gameObject.GetComponentsInChildren(t); }
		public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
		public GUITexture guiTexture { get { return gameObject.guiTexture; } }
		public GUIText guiText { get { return gameObject.guiText; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Collider collider { get { return gameObject.collider; } }
		public Animation animation { get { return gameObject.animation; } }
		public Camera camera { get { return gameObject.camera; } }
		public Light light { get { return gameObject.light; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public void SendMessage(string m) { gameObject.SendMessage(m); }
		public void SendMessage(string m, object v) { gameObject.SendMessage(m, v); }
		public void SendMessage(string m, object v, SendMessageOptions o) { gameObject.SendMessage(m, v, o); }
		public void BroadcastMessage(string m, object v = null) { gameObject.BroadcastMessage(m, v); }
		public bool CompareTag(string t) { return tag == t; }
		internal virtual void Added() { }
		internal virtual void OnRemoved() { destroyed = true; }
		internal virtual Component CloneComponent() { Component c = (Component)MemberwiseClone(); c.destroyed = false; return c; }
		internal override Object Clone() { return ((GameObject)gameObject.Clone()).GetComponent(GetType()); }
	}

	public enum Space { World, Self }

	public class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		internal void CopyFrom(Transform t) { localPosition = t.localPosition; localRotation = t.localRotation; localScale = t.localScale; }
		internal IEnumerable<GameObject> Tree() { yield return gameObject; foreach (Transform c in children.ToList()) foreach (GameObject g in c.Tree()) yield return g; }

		public Transform parent { get { return parentT; } set { SetParent(value, true); } }
		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 pos = position; Quaternion rot = rotation;
			if (parentT != null) parentT.children.Remove(this);
			parentT = p;
			if (p != null) p.children.Add(this);
			if (worldPositionStays) { position = pos; rotation = rot; }
		}
		public Transform root { get { Transform t = this; while (t.parentT != null) t = t.parentT; return t; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int i) { return children[i]; }
		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				t = t.children.FirstOrDefault(c => c.gameObject.name == part);
				if (t == null) return null;
			}
			return t;
		}
		public Transform FindChild(string path) { return Find(path); }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
		public void DetachChildren() { foreach (Transform c in children.ToList()) c.parent = null; }

		public Quaternion rotation
		{
			get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
			set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}
		public Vector3 lossyScale { get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); } }
		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 w = localRotation * Vector3.Scale(localScale, p) + localPosition;
			return parentT == null ? w : parentT.TransformPoint(w);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 l = parentT == null ? p : parentT.InverseTransformPoint(p);
			Vector3 r = Quaternion.Inverse(localRotation) * (l - localPosition);
			return new Vector3(Div(r.x, localScale.x), Div(r.y, localScale.y), Div(r.z, localScale.z));
		}
		static float Div(float a, float b) { return b == 0 ? 0 : a / b; }
		public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
		public Vector3 InverseTransformDirection(Vector3 d) { return Quaternion.Inverse(rotation) * d; }
		public Vector3 position
		{
			get { return parentT == null ? localPosition : parentT.TransformPoint(localPosition); }
			set { localPosition = parentT == null ? value : parentT.InverseTransformPoint(value); }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public void Translate(Vector3 v) { Translate(v, Space.Self); }
		public void Translate(Vector3 v, Space s) { position += s == Space.Self ? rotation * v : v; }
		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
		public void Rotate(Vector3 euler) { Rotate(euler, Space.Self); }
		public void Rotate(Vector3 euler, Space s) { if (s == Space.Self) localRotation = localRotation * Quaternion.Euler(euler); else rotation = Quaternion.Euler(euler) * rotation; }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		public void LookAt(Vector3 target) { Vector3 d = target - position; if (d.sqrMagnitude > 0) rotation = Quaternion.LookRotation(d); }
		public void LookAt(Transform target) { LookAt(target.position); }
		internal override Object Clone() { return ((GameObject)gameObject.Clone()).transform; }
	}

	public class Behaviour : Component
	{
		bool _enabled = true;
		public bool enabled
		{
			get { return _enabled; }
			set
			{
				if (_enabled == value) return;
				_enabled = value;
				if (this is MonoBehaviour m && gameObject.activeInHierarchy) { if (value) m.Message("OnEnable"); else m.Message("OnDisable"); }
			}
		}
		public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
	}

	public class YieldInstruction { internal virtual bool KeepWaiting { get { return false; } } }
	public class WaitForSeconds : YieldInstruction
	{
		readonly float until;
		/// <summary>
		/// The wait is timed from construction, whereas Unity times it from the moment it is
		/// yielded, so a cached instance yielded again here stops waiting once its first deadline
		/// has passed.
		/// </summary>
		public WaitForSeconds(float seconds) { until = Time.time + seconds; }
		internal override bool KeepWaiting { get { return Time.time < until; } }
	}
	public class WaitForEndOfFrame : YieldInstruction { }
	public class WaitForFixedUpdate : YieldInstruction { }
	public class Coroutine : YieldInstruction
	{
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waitingFor;
		internal bool done;
		internal MonoBehaviour owner;
		internal string methodName;
		internal override bool KeepWaiting { get { return !done; } }

		// Runs until the next yield that waits; returns false once finished.
		internal bool Step()
		{
			if (done) return false;
			if (waitingFor != null)
			{
				if (waitingFor is YieldInstruction y && y.KeepWaiting) return true;
				if (waitingFor is AsyncOperation a && !a.isDone) return true;
				if (waitingFor is WWW w && !w.isDone) return true;
				waitingFor = null;
			}
			while (stack.Count > 0)
			{
				IEnumerator top = stack.Peek();
				if (!top.MoveNext()) { stack.Pop(); continue; }
				object cur = top.Current;
				if (cur is IEnumerator nested) { stack.Push(nested); continue; }
				if (cur is Coroutine c && !c.done) { waitingFor = c; return true; }
				if (cur is AsyncOperation a && !a.isDone) { waitingFor = a; return true; }
				if (cur is WWW w && !w.isDone) { waitingFor = w; return true; }
				if (cur is YieldInstruction y && !(cur is Coroutine)) { waitingFor = y; if (!(y is WaitForEndOfFrame)) return true; }
				return true;
			}
			done = true;
			return false;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal readonly List<(string name, float at, float repeat)> invokes = new List<(string, float, float)>();
		public bool useGUILayout = true;

		internal override void Added()
		{
			if (transform.root.gameObject.isAsset) return;	// a prefab's scripts do not run
			UnityHost.behaviours.Add(this);
			if (gameObject.activeInHierarchy) Activated();
		}
		internal void Activated()
		{
			if (UnityHost.loading > 0) { UnityHost.pendingAwake.Add(this); return; }
			if (!awoken) { awoken = true; Message("Awake"); }
			if (enabled && !destroyed) Message("OnEnable");
		}
		internal void Deactivated()
		{
			if (enabled && awoken) Message("OnDisable");
			coroutines.Clear();
		}
		internal override void OnRemoved()
		{
			if (gameObject.activeInHierarchy && enabled && awoken) Message("OnDisable");
			if (awoken) Message("OnDestroy");
			coroutines.Clear();
			invokes.Clear();
			UnityHost.behaviours.Remove(this);
			destroyed = true;
		}
		internal override Component CloneComponent()
		{
			MonoBehaviour m = (MonoBehaviour)base.CloneComponent();
			m.awoken = m.started = false;
			typeof(MonoBehaviour).GetField("coroutines", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(m, new List<Coroutine>());
			typeof(MonoBehaviour).GetField("invokes", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(m, new List<(string, float, float)>());
			return m;
		}

		internal static MethodInfo FindMethod(Type t, string name, int args)
		{
			for (; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo mi in t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					if (mi.Name == name && mi.GetParameters().Length <= args) return mi;
			return null;
		}
		// Calls a message method (with or without its argument); runs a returned IEnumerator as a coroutine.
		internal bool Call(string method, object value)
		{
			MethodInfo mi = FindMethod(GetType(), method, 1);
			if (mi == null) return false;
			object[] a = mi.GetParameters().Length == 1 ? new[] { ConvertArg(value, mi.GetParameters()[0].ParameterType) } : new object[0];
			object r;
			try { r = mi.Invoke(this, a); }
			catch (TargetInvocationException e) { UnityHost.Report(e.InnerException, this, method); return true; }
			if (r is IEnumerator en) StartCoroutine(en);
			return true;
		}
		static object ConvertArg(object v, Type t)
		{
			if (v == null || t.IsInstanceOfType(v)) return v;
			// An Inspector-bound object argument (a uGUI event's) comes as the name of its object.
			if (v is string s && typeof(Component).IsAssignableFrom(t)) { GameObject g = GameObject.Find(s); return g ? g.GetComponent(t) : null; }
			try { return System.Convert.ChangeType(v, t, System.Globalization.CultureInfo.InvariantCulture); } catch { return v; }
		}
		internal void Message(string method) { if (!destroyed) Call(method, null); }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this };
			c.stack.Push(routine);
			coroutines.Add(c);
			try { c.Step(); } catch (Exception e) { c.done = true; UnityHost.Report(e, this, "coroutine"); }
			if (c.done) coroutines.Remove(c);
			return c;
		}
		public Coroutine StartCoroutine(string method) { return StartCoroutine(method, null); }
		public Coroutine StartCoroutine(string method, object value)
		{
			MethodInfo mi = FindMethod(GetType(), method, 1);
			if (mi == null) { Debug.LogError("Coroutine '" + method + "' couldn't be started"); return new Coroutine { done = true }; }
			object r = mi.Invoke(this, mi.GetParameters().Length == 1 ? new[] { value } : new object[0]);
			if (r is IEnumerator en) { Coroutine c = StartCoroutine(en); c.methodName = method; return c; }
			return new Coroutine { done = true };
		}
		public Coroutine StartCoroutine_Auto(IEnumerator routine) { return StartCoroutine(routine); }
		public void StopCoroutine(string method) { coroutines.RemoveAll(c => c.methodName == method); }
		public void StopCoroutine(IEnumerator routine) { coroutines.RemoveAll(c => c.stack.Contains(routine)); }
		public void StopCoroutine(Coroutine routine) { coroutines.Remove(routine); }
		public void StopAllCoroutines() { coroutines.Clear(); }

		public void Invoke(string method, float time) { invokes.Add((method, Time.time + time, -1)); }
		public void InvokeRepeating(string method, float time, float repeat) { invokes.Add((method, Time.time + time, repeat)); }
		public void CancelInvoke() { invokes.Clear(); }
		public void CancelInvoke(string method) { invokes.RemoveAll(i => i.name == method); }
		public bool IsInvoking(string method) { return invokes.Any(i => i.name == method); }
		public bool IsInvoking() { return invokes.Count > 0; }

		public static void print(object message) { Debug.Log(message); }

		internal void Tick(string phase)
		{
			if (destroyed || !enabled || !gameObject.activeInHierarchy || !awoken) return;
			if (!started) { started = true; Message("Start"); if (destroyed) return; }
			if (phase == "Update")
			{
				foreach (var inv in invokes.Where(i => i.at <= Time.time).ToList())
				{
					invokes.Remove(inv);
					if (inv.repeat >= 0) invokes.Add((inv.name, inv.at + Math.Max(inv.repeat, 0.0001f), inv.repeat));
					Call(inv.name, null);
				}
			}
			Message(phase);
		}
		internal void StepCoroutines()
		{
			if (destroyed || !gameObject.activeInHierarchy) return;
			foreach (Coroutine c in coroutines.ToList())
			{
				if (!coroutines.Contains(c)) continue;
				bool alive;
				try { alive = c.Step(); } catch (Exception e) { alive = false; c.done = true; UnityHost.Report(e, this, "coroutine"); }
				if (!alive) coroutines.Remove(c);
			}
		}
	}

	public class ScriptableObject : Object
	{
		/// <summary>
		/// Awake and OnEnable are not sent and public fields are not filled by Serialized here,
		/// unlike Unity's CreateInstance, which calls Awake and OnEnable on the new instance.
		/// </summary>
		public static ScriptableObject CreateInstance(Type t) { return (ScriptableObject)Activator.CreateInstance(t); }
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
	}

	[AttributeUsage(AttributeTargets.All)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.All)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.All)] public class ContextMenu : Attribute { public ContextMenu(string s) { } }
	[AttributeUsage(AttributeTargets.All)] public class AddComponentMenu : Attribute { public AddComponentMenu(string s) { } }
	/// <summary>
	/// The type argument is dropped and AddComponent never adds the required component, unlike
	/// Unity, which adds it automatically.
	/// </summary>
	[AttributeUsage(AttributeTargets.All)] public class RequireComponent : Attribute { public RequireComponent(Type t) { } }
	[AttributeUsage(AttributeTargets.All)] public class Header : Attribute { public Header(string s) { } }
	[AttributeUsage(AttributeTargets.All)] public class Tooltip : Attribute { public Tooltip(string s) { } }
	[AttributeUsage(AttributeTargets.All)] public class Range : Attribute { public Range(float a, float b) { } }
	[AttributeUsage(AttributeTargets.All)] public class Multiline : Attribute { public Multiline() { } public Multiline(int l) { } }
	[AttributeUsage(AttributeTargets.All)] public class TextArea : Attribute { public TextArea() { } public TextArea(int a, int b) { } }
	[AttributeUsage(AttributeTargets.All)] public class ExecuteInEditMode : Attribute { }
}
