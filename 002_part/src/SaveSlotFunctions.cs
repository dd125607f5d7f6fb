using UnityEngine;

// Ein Eintrag der Spielstand-Liste (Prefab aus MenuLoadSavePanel): zeigt Nummer, Name, Datum und Szene.
[System.Serializable]
public class SaveSlotFunctions : MonoBehaviour {
	public int slot;
	public GUIText indexText;
	public GUIText nameText;
	public GUIText dateText;
	public GUIText sceneText;
	public GameObject saveButton;	// Überschreiben-Knopf (GUI_SaveButton als Kind)
	public GameObject requester;	// Sicherheitsabfrage (SaveRequest): ein Klick auf den Eintrag fragt, ob er geladen wird

	public virtual void Init(int pSlot, string pName, string pDate, string pScene, bool saveable) {
		slot = pSlot;
		name = "Slot" + pSlot;
		if (indexText) indexText.text = pSlot.ToString();
		if (nameText) nameText.text = pName;
		if (dateText) dateText.text = pDate;
		if (sceneText) sceneText.text = pScene;
		if (saveButton) saveButton.SetActive(saveable);
	}

	public virtual void OnMouseUp() {
		if (Data.clickRecognized || Data.blockMenuInput) return;
		Data.clickRecognized = true;
		((SaveRequest)requester.GetComponent(typeof(SaveRequest))).Request(slot, 0);
	}
}
