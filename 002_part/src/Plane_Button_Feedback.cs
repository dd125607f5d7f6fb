/*
 * Swaps a plane's texture to clicked while the pointer is held over it, and back to normal on
 * release, exit or Click. Without a clicked texture it never switches, and normal defaults to the
 * material's texture at Start.
 */
using UnityEngine;

// Wie GUI_Button_Feedback, für Knöpfe aus Flächen: Textur "clicked" solange gedrückt, dazu der Klick-Sound.
[System.Serializable]
public class Plane_Button_Feedback : MonoBehaviour {
	public Texture normal;
	public Texture clicked;
	public bool isClicked;
	public AudioClip clickSound;

	public virtual void Start() {
		if (normal == null)
			normal = renderer.material.mainTexture;
	}

	public virtual void OnMouseOver() {
		bool pressed = Input.touchCount > 0 || Input.GetMouseButton(0);
		if (pressed && !isClicked && clicked != null)
			SetClicked(true);
		else if (!pressed && isClicked)
			SetClicked(false);
	}

	public virtual void OnMouseExit() {
		if (isClicked)
			SetClicked(false);
	}

	public virtual void OnMouseUp() {
		SetClicked(false);
	}

	public virtual void Click() {
		SetClicked(false);
	}

	public virtual void SetClicked(bool state) {
		isClicked = state;
		if (normal != null)
			renderer.material.mainTexture = state ? clicked : normal;
	}
}
