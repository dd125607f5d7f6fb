// Stand-in for Unity's uGUI (UnityEngine.UI: Text, Image, InputField, ScrollRect, Button, Canvas) and
// RectTransform: plain state; a button's onClick is what the start's `send` stands for.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Plain-state imitations of uGUI components, where RectTransform is a Component that keeps its
	/// own anchor fields and forwards position and scale to its transform, unlike Unity, where
	/// RectTransform derives from Transform.
	/// </summary>
	public class RectTransform : Component
	{
		public enum Axis { Horizontal, Vertical }
		public Vector2 anchorMin = new Vector2(0.5f, 0.5f), anchorMax = new Vector2(0.5f, 0.5f), pivot = new Vector2(0.5f, 0.5f);
		public Vector2 sizeDelta = new Vector2(100, 100), anchoredPosition;
		public Vector3 localScale { get { return transform.localScale; } set { transform.localScale = value; } }
		public Vector3 localPosition { get { return transform.localPosition; } set { transform.localPosition = value; } }
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		RectTransform ParentRect { get { return transform.parent ? transform.parent.gameObject.GetComponent<RectTransform>() : null; } }
		Vector2 ParentSize { get { RectTransform p = ParentRect; return p ? new Vector2(p.rect.width, p.rect.height) : new Vector2(Screen.width, Screen.height); } }
		// The size: the anchors' share of the parent plus sizeDelta.
		public Rect rect
		{
			get
			{
				Vector2 ps = ParentSize;
				float w = (anchorMax.x - anchorMin.x) * ps.x + sizeDelta.x, h = (anchorMax.y - anchorMin.y) * ps.y + sizeDelta.y;
				return new Rect(-pivot.x * w, -pivot.y * h, w, h);
			}
		}
		public Vector2 offsetMin
		{
			get { return anchoredPosition - Vector2.Scale(sizeDelta, pivot); }
			set { Vector2 d = value - offsetMin; sizeDelta -= d; anchoredPosition += Vector2.Scale(d, Vector2.one - pivot); }
		}
		public Vector2 offsetMax
		{
			get { return anchoredPosition + Vector2.Scale(sizeDelta, Vector2.one - pivot); }
			set { Vector2 d = value - offsetMax; sizeDelta += d; anchoredPosition += Vector2.Scale(d, pivot); }
		}
		public void SetSizeWithCurrentAnchors(Axis axis, float size)
		{
			Vector2 ps = ParentSize;
			if (axis == Axis.Horizontal) sizeDelta.x = size - (anchorMax.x - anchorMin.x) * ps.x;
			else sizeDelta.y = size - (anchorMax.y - anchorMin.y) * ps.y;
		}
	}

	public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }
	public class Canvas : Behaviour
	{
		public float scaleFactor = 1;
		public RenderMode renderMode;
		public int sortingOrder;
	}
}

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		readonly List<Action> calls = new List<Action>();
		public void AddListener(Action a) { calls.Add(a); }
		public void RemoveListener(Action a) { calls.Remove(a); }
		public void RemoveAllListeners() { calls.Clear(); }
		public void Invoke() { foreach (Action a in calls.ToArray()) a(); }
	}
}

namespace UnityEngine.UI
{
	public class Graphic : EventSystems.UIBehaviour
	{
		public Color color = Color.white;
		public bool raycastTarget = true;
		public RectTransform rectTransform { get { return GetComponent<RectTransform>(); } }
		public virtual Texture mainTexture { get { return null; } }
	}
	public class MaskableGraphic : Graphic { }
	public class Text : MaskableGraphic
	{
		public string text = "";
		public int fontSize = 14;
		public Font font;
		public FontStyle fontStyle;
		public TextAnchor alignment;
		public bool supportRichText = true;
	}
	public class Image : MaskableGraphic
	{
		public enum Type { Simple, Sliced, Tiled, Filled }
		public Sprite sprite;
		public Type type;
		public bool preserveAspect;
		public float fillAmount = 1;
		public override Texture mainTexture { get { return sprite ? sprite.texture : null; } }
	}
	public class RawImage : MaskableGraphic { public Texture texture; }
	public class Selectable : EventSystems.UIBehaviour { public bool interactable = true; }
	public class Button : Selectable
	{
		public class ButtonClickedEvent : Events.UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}
	public class Toggle : Selectable { public bool isOn; }
	public class InputField : Selectable
	{
		/// <summary>
		/// Setting text here only stores the string, unlike Unity's InputField, whose setter also
		/// refreshes the label in textComponent.
		/// </summary>
		public string text = "";
		public Text textComponent, placeholder;
	}
	public class ScrollRect : EventSystems.UIBehaviour
	{
		public RectTransform content;
		/// <summary>
		/// These are plain fields that move nothing, unlike Unity, where setting a normalized
		/// position scrolls the content.
		/// </summary>
		public float verticalNormalizedPosition = 1, horizontalNormalizedPosition;
		public bool horizontal = true, vertical = true;
	}
	public class CanvasScaler : EventSystems.UIBehaviour { public float scaleFactor = 1; }
}
