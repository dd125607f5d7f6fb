using UnityEngine;

// Das Panel mit den Dialogoptionen (MainGameScript.dialogSystem): seine Kinder sind die Optionen.
[System.Serializable]
public class DialogSystem : MonoBehaviour {
	public bool visible;

	public virtual void Hide() {
		visible = false;
		foreach (Transform option in transform)
			option.gameObject.SetActive(false);
	}
}
