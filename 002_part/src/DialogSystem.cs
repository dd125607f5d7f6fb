using UnityEngine;

// Das Panel der Dialogoptionen (MainGameScript.dialogSystem) mit seinen Optionsknöpfen.
[System.Serializable]
public class DialogSystem : MonoBehaviour {
	public bool visible;
	public GameObject[] options;	// GUITexture mit GUIText, je Option einer

	// je Option (Zeile des Drehbuchs) ein Knopf mit dem Text der Zeile; als Szenenobjekt dieser Zeile
	// führt ein Klick darauf (MainGameScript.Click) ihr Skript aus
	public virtual void Show(int[] rows) {
		visible = true;
		for (int i = 0; i < options.Length; i++) {
			options[i].SetActive(i < rows.Length);
			if (i < rows.Length) {
				options[i].name = Data.aObj[rows[i], 1];
				options[i].guiText.text = Data.aText[rows[i]];
				int at = Data.aSceneObj.IndexOf(options[i]);
				if (at < 0) {
					Data.aSceneObj.Push(options[i]);
					Data.aSceneIndex.Push(rows[i]);
				} else Data.aSceneIndex[at] = rows[i];
			}
		}
	}

	public virtual void Hide() {
		visible = false;
		foreach (GameObject option in options)
			option.SetActive(false);
	}
}
