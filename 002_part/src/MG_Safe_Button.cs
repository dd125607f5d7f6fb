using UnityEngine;

// Ein Knopf des Tresor-Minispiels: meldet seinen Klick (Drehbuch: safeMGButton()) an MG_Safe.
[System.Serializable]
public class MG_Safe_Button : MonoBehaviour {
	public GameObject MG_Object;
	MG_Safe MG_Skript;
	public int spalte;
	public int zeile;

	public virtual void Start() {
		if (MG_Object == null)
			MG_Object = GameObject.Find("CloseUp");
		MG_Skript = (MG_Safe)MG_Object.GetComponent(typeof(MG_Safe));
	}

	public virtual void ReportClick() {
		MG_Skript.ReportClick(spalte, zeile);
	}

	public virtual void SetValues(int z, int s) {
		spalte = s;
		zeile = z;
	}
}
