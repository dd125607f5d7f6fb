/*
 * Implements a combination lock. SetLock reads the current and target wheel states from two
 * screenplay rows. Each left click in Update turns the wheel whose object number equals
 * MGS.cur2DObj by one position, rotates the wheel objects, writes the state back, and checks for a
 * match. Once the wheels match, fertig blocks any further clicks.
 */
using UnityEngine;

// Zahlenschloss (auf "SceneInfos", wie Puzzle): setLock(ist,soll,gewinn). Spalte 3 der Zeile "ist" hält die Räder
// als "objekt,stellung#...", die der Zeile "soll" die Lösung ebenso. Ein Klick auf ein Rad dreht es um eine Stellung weiter;
// stimmen alle, wird die Aktion (Spalte 13) der Zeile "gewinn" ausgeführt.
[System.Serializable]
public class Lock : MonoBehaviour {
	public MainGameScript MGS;
	public int varIndexIst;
	public int varIndexSoll;
	public int varIndexGewinn;
	public int stellungen = 10;
	public Vector3 achse = Vector3.forward;
	public int anzRaeder;
	/// <summary>
	/// Holds at most 20 wheels. Column 0 is the wheel's object number and column 1 is its position.
	/// </summary>
	public int[,] parameterIst = new int[20, 2];
	public int[,] parameterSoll = new int[20, 2];
	public bool fertig = false;
	public int cur2DObj = -1;

	public virtual void Start() {
		MGS = (MainGameScript)GameObject.Find("Main").GetComponent(typeof(MainGameScript));
	}

	public virtual void Update() {
		cur2DObj = MGS.cur2DObj;
		if (fertig || !Input.GetMouseButtonDown(0)) return;
		for (int i = 0; i < anzRaeder; i++) {
			if (parameterIst[i, 0] == cur2DObj) {
				// Wraps around, e.g. with stellungen 10, position 9 becomes (9+1)%10 = 0.
				parameterIst[i, 1] = (parameterIst[i, 1] + 1) % stellungen;
				SetRaeder();
				// Writes the state before Gewinn, so the row already holds the winning combination
				// when the action runs.
				Speichern();
				Gewinn();
				break;
			}
		}
	}

	public virtual void SetLock(string para) {
		string[] paras = para.Split(',');
		varIndexIst = int.Parse(paras[0]);
		varIndexSoll = int.Parse(paras[1]);
		varIndexGewinn = int.Parse(paras[2]);
		anzRaeder = Lesen(Data.aObj[varIndexIst, (int)ObjColumns.values], parameterIst);
		// The target's own wheel count is discarded; Gewinn compares only the first anzRaeder
		// entries.
		Lesen(Data.aObj[varIndexSoll, (int)ObjColumns.values], parameterSoll);
		fertig = false;
		SetRaeder();
	}

	int Lesen(string para, int[,] ziel) {
		// Strips the trailing '#' that Speichern writes, so "3,2#5,0#" gives two wheels. An empty
		// string gives none.
		para = para.Trim('#');
		if (para == "") return 0;
		string[] raeder = para.Split('#');
		for (int i = 0; i < raeder.Length; i++) {
			string[] werte = raeder[i].Split(',');
			for (int k = 0; k < werte.Length && k < 2; k++)
				ziel[i, k] = int.Parse(werte[k]);
		}
		return raeder.Length;
	}

	public virtual void SetRaeder() {
		for (int i = 0; i < anzRaeder; i++) {
			// Each wheel object is looked up by a name equal to its object number. A missing one
			// is skipped.
			GameObject wheel = GameObject.Find(parameterIst[i, 0].ToString());
			if (wheel != null)
				wheel.transform.localEulerAngles = achse * (parameterIst[i, 1] * 360f / stellungen);
		}
	}

	public virtual void Speichern() {
		string para = "";
		for (int i = 0; i < anzRaeder; i++)
			para += parameterIst[i, 0] + "," + parameterIst[i, 1] + "#";
		Data.aObj[varIndexIst, (int)ObjColumns.values] = para;
	}

	public virtual void Gewinn() {
		for (int i = 0; i < anzRaeder; i++) {
			if (parameterIst[i, 0] != parameterSoll[i, 0] || parameterIst[i, 1] != parameterSoll[i, 1])
				return;
		}
		fertig = true;
		((Interpreter)GameObject.Find("PanelInventory").GetComponent(typeof(Interpreter))).SetAction(varIndexGewinn, (int)ObjColumns.interact);
	}
}
