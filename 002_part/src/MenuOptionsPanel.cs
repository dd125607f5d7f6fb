using UnityEngine;

// Das Optionen-Panel: Show holt es vor die 2D-Kamera, Hide schiebt es aus dem Bild (wie MenuLoadSavePanel).
[System.Serializable]
public class MenuOptionsPanel : MonoBehaviour {
	public virtual void Show() {
		Vector3 camPos = Data.MGS.Cam2D.transform.position;
		gameObject.transform.position = new Vector3(camPos.x, camPos.y, camPos.z + 200);
	}

	public virtual void Hide() {
		Vector3 _newPos = gameObject.transform.position;
		_newPos.x = Data.MGS.Cam2D.transform.position.x + 12000;
		_newPos.z = 300;
		gameObject.transform.position = _newPos;
	}
}
