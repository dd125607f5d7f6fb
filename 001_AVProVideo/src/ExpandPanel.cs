/*
 * Moves a panel between named states of position and size. SwitchTo takes the current anchored
 * position and size as the start and lets Update blend towards the state over expandTime unscaled
 * seconds, while SwitchToHard drops any blend and applies the state at once. Both look the state
 * up by name and only log a warning when none matches.
 */
using UnityEngine;

// Ein Panel mit benannten Zuständen (z.B. "away", "show", "showLarge": Position und Größe):
// SwitchTo gleitet in expandTime dorthin, SwitchToHard springt sofort.
public class ExpandPanel : MonoBehaviour {
	[System.Serializable]
	public class State {
		public string name;
		public Vector2 position;
		public Vector2 size;		// (0,0) = Größe beibehalten
	}

	public State[] states;
	public float expandTime = 0.3f;
	public string current;
	State target;
	Vector2 fromPosition;
	Vector2 fromSize;
	float timer;

	void Update() {
		if (target == null) return;
		timer += Time.unscaledDeltaTime;
		float t = expandTime > 0 ? Mathf.Clamp01(timer / expandTime) : 1;
		// Smoothstep easing turns 0.5 into 0.5 and 0.25 into 0.15625, so the move starts and ends
		// slowly.
		t = t * t * (3 - 2 * t);
		Apply(Vector2.Lerp(fromPosition, target.position, t), target.size == Vector2.zero ? fromSize : Vector2.Lerp(fromSize, target.size, t));
		// An expandTime of zero or less gives t = 1 at once, so the state is applied in one frame
		// and the blend ends.
		if (t >= 1) target = null;
	}

	public virtual void SwitchTo(string name) {
		State s = Find(name);
		if (s == null) return;
		RectTransform rt = GetComponent<RectTransform>();
		fromPosition = rt ? rt.anchoredPosition : (Vector2)transform.localPosition;
		fromSize = rt ? rt.sizeDelta : Vector2.zero;
		timer = 0;
		target = s;
		current = name;
	}

	public virtual void SwitchToHard(string name) {
		State s = Find(name);
		if (s == null) return;
		target = null;
		current = name;
		RectTransform rt = GetComponent<RectTransform>();
		Apply(s.position, s.size == Vector2.zero && rt ? rt.sizeDelta : s.size);
	}

	State Find(string name) {
		if (states != null) foreach (State s in states) {
			if (s.name == name) return s;
		}
		Debug.LogWarning("ExpandPanel " + gameObject.name + ": kein Zustand " + name);
		return null;
	}

	void Apply(Vector2 position, Vector2 size) {
		RectTransform rt = GetComponent<RectTransform>();
		if (rt) {
			rt.anchoredPosition = position;
			rt.sizeDelta = size;
		} else {
			transform.localPosition = new Vector3(position.x, position.y, transform.localPosition.z);
		}
	}
}
