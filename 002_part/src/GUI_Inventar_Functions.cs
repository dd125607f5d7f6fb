using UnityEngine;

// Ein Symbol im Inventar (Name "!" + Zeile des Gegenstands): Anklicken nimmt den Gegenstand an den Zeiger
// (liegt schon einer dort, kombiniert MainGameScript.Click beim Loslassen);
// wird es im großen Inventar holdTime lang gehalten, schließt sich das Inventar, damit er in die Szene gezogen werden kann.
[System.Serializable]
public class GUI_Inventar_Functions : MonoBehaviour {
	public float holdTime = 0.7f;
	public float holdTimer = -1;

	public virtual void Update() {
		if (holdTimer < 0) return;
		holdTimer += Time.deltaTime;
		LargeInventory large = Data.MGS.inventory.largeInventory;
		if (holdTimer >= holdTime && large != null && large.state) {
			holdTimer = -1;
			Data.MGS.hideInventory();
		}
	}

	public virtual void OnMouseDown() {
		if (Data.MGS.blockInput || !Data.interpreterWork || Data.curIconOnMouse != -1) return;
		Data.curIconOnMouse = int.Parse(gameObject.name.Substring(1));
		Data.curIndexOnMouse = Data.MGS.inventory.aInventory.IndexOf(gameObject);
		holdTimer = 0;
	}

	public virtual void OnMouseUp() {
		// Loslassen auf dem eben aufgenommenen Symbol ist kein Klick in die Szene
		if (holdTimer >= 0 && gameObject.guiTexture.HitTest(Input.mousePosition)) Data.clickRecognized = true;
		holdTimer = -1;
	}
}
