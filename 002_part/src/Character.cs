using UnityEngine;

// Ein Sprecher des Drehbuchs: unter seinem Schlüssel (Ordner der Sprachdateien, "Name/Datei") steht
// der Name seines Objekts in der Szene (nach dem Laden die Zeilennummer; "!..." = kein Objekt) und sein angezeigter Name.
[System.Serializable]
public class Character {
	public string name;
	public string unityName;
	public string displayName;
}
