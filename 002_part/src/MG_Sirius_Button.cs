/*
 * Sits on each cell object and forwards start and end clicks, tagged with its column and row, to
 * the MG_Sirius on MG_Object.
 */
using UnityEngine;

[System.Serializable]
public class MG_Sirius_Button : MonoBehaviour {
	public GameObject MG_Object;
	MG_Sirius MG_Skript;
	public int spalte;
	public int zeile;
	public void Start() {
		MG_Skript = (MG_Sirius)MG_Object.GetComponent(typeof(MG_Sirius));
	}
	
	public void Update() {
	}
	
	public virtual void ReportStartClick() {
		MG_Skript.ReportStartClick(spalte, zeile);
	}
	
	public virtual void ReportEndClick() {
		MG_Skript.ReportEndClick(spalte, zeile);
	}
	
	/// <summary>
	/// Takes the row first, unlike the report calls.
	/// </summary>
	public virtual void SetValues(int z, int s) {
		spalte = s;
		zeile = z;
	}
}
