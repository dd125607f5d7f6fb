/*
 * Fades a GUITexture, or else a renderer's material, towards a target alpha. show and hide only
 * set the target, and Update moves alpha by maxAlpha per fadeTime seconds, so alpha goes from 0 to
 * 1 in 0.5 seconds.
 */
using UnityEngine;

// Die Blende (MainGameScript.sceneFadePlane): blendet die Fläche über fadeTime ein (show) und aus (hide).
[System.Serializable]
public class SceneFadeScript : MonoBehaviour {
	public float fadeTime = 0.5f;
	public float maxAlpha = 1;		// volle Deckung (bei einer GUITexture 0.5)
	public float alpha;
	public float targetAlpha;

	public virtual void Start() {
		SetAlpha(alpha);
	}

	public virtual void Update() {
		if (alpha == targetAlpha) return;
		alpha = Mathf.MoveTowards(alpha, targetAlpha, fadeTime > 0 ? maxAlpha * Time.deltaTime / fadeTime : maxAlpha);
		SetAlpha(alpha);
	}

	public virtual void show() {
		targetAlpha = maxAlpha;
		// Applying the alpha at once enables a hidden element before Update starts the fade, since
		// the element stays enabled while the target is above zero.
		SetAlpha(alpha);
	}

	public virtual void hide() {
		targetAlpha = 0;
	}

	Color GetColor() {
		if (guiTexture) return guiTexture.color;
		return renderer ? renderer.material.color : Color.clear;
	}

	public virtual void SetAlpha(float a) {
		Color c = GetColor();
		c.a = a;
		if (guiTexture) {
			guiTexture.color = c;
			guiTexture.enabled = a > 0 || targetAlpha > 0;
		} else if (renderer) {
			renderer.material.color = c;
			renderer.enabled = a > 0 || targetAlpha > 0;
		}
	}
}
