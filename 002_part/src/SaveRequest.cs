using UnityEngine;
using System.Collections;

// Die Sicherheitsabfrage für einen Spielstand: Request zeigt sie, "Ja" führt aus (mode 1 = den Slot überschreiben, 0 = ihn laden), "Nein" schließt.
[System.Serializable]
public class SaveRequest : MonoBehaviour {
	public int slot;
	public int mode;
	public GameObject yesButton;		// GUITexture-Knöpfe der Abfrage
	public GameObject noButton;
	public GameObject plane;			// abdunkelnde Fläche dahinter
	public GameObject savingMessage;
	public bool busy;
	int requestFrame;

	public virtual void Request(int pSlot, int pMode) {
		slot = pSlot;
		mode = pMode;
		requestFrame = Time.frameCount;
		gameObject.SetActive(true);
		if (plane) plane.SetActive(true);
		Data.blockMenuInput = true;
	}

	public virtual void Update() {
		if (busy || !Input.GetMouseButtonUp(0) || Time.frameCount == requestFrame) return;
		if (yesButton && yesButton.guiTexture.HitTest(Input.mousePosition))
			StartCoroutine(Confirm());
		else if (noButton && noButton.guiTexture.HitTest(Input.mousePosition))
			Close();
	}

	public virtual IEnumerator Confirm() {
		busy = true;
		if (savingMessage) savingMessage.SetActive(true);
		yield return null;
		if (mode == 1) Data.SaveToSlot(slot); else Data.LoadSaveGame((string)Data.aSaveGames[slot]);
		if (savingMessage) savingMessage.SetActive(false);
		Close();
		// weiter wie nach dem Speichern in einen neuen Slot (GUI_NewSlotButton); beim Laden betritt Loading die Szene
		MainGameScript MGS = Data.MGS;
		Time.timeScale = 1;
		((MenuLoadSavePanel)GameObject.Find("PanelInGameLoadSave").GetComponent(typeof(MenuLoadSavePanel))).Hide();
		Data.menu = false;
		MGS.TooltipTopAlwaysVisible = true;
		MGS.showTooltip();
		MGS.click = false;
		MGS.interact = false;
		MGS.blockInput = false;
		if (Data.wantsToMenu && mode == 1) {
			Data.menu = true;
			MGS.GoToMainMenu();
		} else if (mode == 1) {
			MGS.BlockPlayerInput(false);
			CData.interfaceManager.Show();
		}
	}

	public virtual void Close() {
		busy = false;
		if (plane) plane.SetActive(false);
		gameObject.SetActive(false);
		Data.blockMenuInput = false;
	}
}
