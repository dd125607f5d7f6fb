// Stand-in for Unity's input: the start sets the pointer, buttons, touches and keys (UnityHost input calls);
// each frame Pointer sends the OnMouse* messages to the topmost GUI element or collider under the pointer.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public float deltaTime;
		public int tapCount;
		public TouchPhase phase;
	}

	public enum KeyCode { None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Mouse0 = 323 }

	public static class Input
	{
		public static Vector3 mousePosition;
		static readonly bool[] held = new bool[3], down = new bool[3], up = new bool[3];
		static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
		static Touch[] touchList = new Touch[0];
		public static bool multiTouchEnabled = true, simulateMouseWithTouches = true;
		public static Vector3 acceleration;

		public static Touch[] touches { get { return touchList.ToArray(); } }
		public static int touchCount { get { return touchList.Length; } }
		public static Touch GetTouch(int i) { return touchList[i]; }
		public static bool GetMouseButton(int b) { return held[b]; }
		public static bool GetMouseButtonDown(int b) { return down[b]; }
		public static bool GetMouseButtonUp(int b) { return up[b]; }
		public static bool GetKey(KeyCode k) { return keysHeld.Contains(k); }
		public static bool GetKeyDown(KeyCode k) { return keysDown.Contains(k); }
		public static bool GetKeyUp(KeyCode k) { return keysUp.Contains(k); }
		public static bool anyKeyDown { get { return keysDown.Count > 0 || down.Any(d => d); } }

		// Host calls, for the frame that comes next.
		public static void SetPointer(Vector2 p)
		{
			Vector3 old = mousePosition;
			mousePosition = new Vector3(p.x, p.y, 0);
			if (held[0]) SetTouch(TouchPhase.Moved, (Vector2)(mousePosition - old));
		}
		public static void Press(int b = 0) { held[b] = true; down[b] = true; if (b == 0) SetTouch(TouchPhase.Began, Vector2.zero); }
		public static void Release(int b = 0) { held[b] = false; up[b] = true; if (b == 0) SetTouch(TouchPhase.Ended, Vector2.zero); }
		public static void KeyDown(KeyCode k) { keysHeld.Add(k); keysDown.Add(k); }
		public static void KeyUp(KeyCode k) { keysHeld.Remove(k); keysUp.Add(k); }
		static void SetTouch(TouchPhase phase, Vector2 delta)
		{
			if (!Application.isMobilePlatform) return;
			touchList = new[] { new Touch { fingerId = 0, position = mousePosition, deltaPosition = delta, phase = phase, tapCount = 1, deltaTime = Time.deltaTime } };
		}
		internal static void EndFrame()
		{
			for (int i = 0; i < 3; i++) { down[i] = false; up[i] = false; }
			keysDown.Clear(); keysUp.Clear();
			if (touchList.Length > 0)
			{
				if (touchList[0].phase == TouchPhase.Ended || touchList[0].phase == TouchPhase.Canceled) touchList = new Touch[0];
				else { touchList[0].phase = TouchPhase.Stationary; touchList[0].deltaPosition = Vector2.zero; }
			}
		}
	}

	// Unity's OnMouse* events: GUI elements first (the one nearest the viewer by z, none on the Ignore Raycast layer 2), then colliders through the cameras.
	internal static class Pointer
	{
		static GameObject over, pressed;

		internal static GameObject HitAt(Vector3 p)
		{
			GUIElement gui = UnityHost.AllComponents().OfType<GUIElement>()
				.Where(g => g.enabled && g.gameObject.layer != 2 && g.HitTest(p)).OrderByDescending(g => g.transform.position.z).FirstOrDefault();
			if (gui) return gui.gameObject;
			foreach (Camera cam in Camera.allCameras.OrderByDescending(c => c.depth))
			{
				if (!cam.pixelRect.Contains(p)) continue;
				if (Physics.Raycast(cam.ScreenPointToRay(p), out RaycastHit hit, cam.farClipPlane, cam.cullingMask)) return hit.collider.gameObject;
			}
			return null;
		}

		internal static void Deliver()
		{
			GameObject hit = HitAt(Input.mousePosition);
			if (over != hit)
			{
				if (over) Send(over, "OnMouseExit");
				over = hit;
				if (hit) Send(hit, "OnMouseEnter");
			}
			if (hit) Send(hit, "OnMouseOver");
			if (Input.GetMouseButtonDown(0) && hit) { pressed = hit; Send(hit, "OnMouseDown"); }
			if (Input.GetMouseButton(0) && pressed) Send(pressed, "OnMouseDrag");
			if (Input.GetMouseButtonUp(0) && pressed)
			{
				GameObject p = pressed;
				pressed = null;
				Send(p, "OnMouseUp");
				if (p == hit) Send(p, "OnMouseUpAsButton");
			}
		}
		static void Send(GameObject g, string message)
		{
			if (!g || !g.activeInHierarchy) return;
			foreach (MonoBehaviour m in g.GetComponents<MonoBehaviour>())
				if (m.enabled && m.awoken && !m.destroyed) m.Call(message, null);
		}
	}
}
