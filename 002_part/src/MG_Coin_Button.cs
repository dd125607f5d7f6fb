using UnityEngine;

// Ein Feld des Münz-Minispiels: meldet Anfang (coinMGstartButton()) und Ende (coinMGendButton()) eines Zugs an MG_Coin.
[System.Serializable]
public class MG_Coin_Button : MonoBehaviour {
	public GameObject MG_Object;
	MG_Coin MG_Skript;
	public int spalte;
	public int zeile;

	public virtual void Start() {
		if (MG_Object == null)
			MG_Object = GameObject.Find("CloseUp");
		MG_Skript = (MG_Coin)MG_Object.GetComponent(typeof(MG_Coin));
	}

	public virtual void ReportStartClick() {
		MG_Skript.ReportStartClick(spalte, zeile);
	}

	public virtual void ReportEndClick() {
		MG_Skript.ReportEndClick(spalte, zeile);
	}

	public virtual void SetValues(int z, int s) {
		spalte = s;
		zeile = z;
	}
}
