using UnityEngine;
using System.Collections;

// Liegt auf "Main": die Sprecher des Spiels und ihre Tabelle für die aktuelle Szene.
[System.Serializable]
public class SpeakerColors : MonoBehaviour {
	public Character[] speakers;
	public Hashtable tempSpeakerTable = new Hashtable();	// Schlüssel -> Character (Kopie für die Szene)

	// Frische Kopien mit den ursprünglichen Objektnamen, vor dem Umbenennen der Szene
	public virtual void ResetTempTable() {
		tempSpeakerTable = new Hashtable();
		if (speakers == null) return;
		foreach (Character c in speakers) {
			Character copy = new Character();
			copy.name = c.name;
			copy.unityName = c.unityName;
			copy.displayName = c.displayName;
			tempSpeakerTable[c.name] = copy;
		}
	}

	// Loading benennt das Objekt in seine Zeilennummer um: der Sprecher folgt dem neuen Namen
	public virtual void ChangeName(string gameObjectName, int rowIndex) {
		foreach (Character c in tempSpeakerTable.Values) {
			if (c.unityName == gameObjectName)
				c.unityName = rowIndex.ToString();
		}
	}
}
