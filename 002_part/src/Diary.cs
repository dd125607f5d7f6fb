using UnityEngine;

// Ein Tagebuch von MenuDiaryPanel: seine Überschrift und die Knöpfe, die es beim Aufschlagen zeigt.
[System.Serializable]
public class Diary : MonoBehaviour {
	public string headline;
	public GameObject[] buttonsToActivate;
}
