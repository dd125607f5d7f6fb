using UnityEngine;

// Die Hervorhebungen der anklickbaren Objekte (Data.highlightManager): Markierungen, die das Inventar
// in aSnoop/aSnoopIndex führt und über ihren Objekten hält. HideHighlights nimmt sie alle weg.
[System.Serializable]
public class HighlightManager : MonoBehaviour {
	public virtual void Awake() {
		Data.highlightManager = this;
	}

	public virtual void HideHighlights() {
		if (Data.MGS == null || Data.MGS.inventory == null) return;
		Inventory inventory = Data.MGS.inventory;
		for (int i = 0; i < inventory.aSnoop.length; i++) {
			if ((inventory.aSnoop[i] as GameObject) != null)
				Destroy(inventory.aSnoop[i] as GameObject);
		}
		inventory.aSnoop.Clear();
		inventory.aSnoopIndex.Clear();
	}
}
