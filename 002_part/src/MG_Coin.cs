/*
 * Runs a coin-sliding grid. Load maps each coin type to the screenplay row of its script name,
 * parses the grid, and rebuilds one prefab per cell. Each MG_Coin_Button is told its cell. A move
 * is two clicks: ReportStartClick remembers a cell, and ReportEndClick moves the coin if that cell
 * is occupied and the target is empty. It then saves and reloads the whole grid.
 */
using UnityEngine;

// Münz-Minispiel (wie MG_Sirius): ein Feld (Zeilen x Spalten) mit 0 = leer, 1.. = Münzsorte; Objs[Wert] ist das Prefab,
// ObjA3Names[Wert] sein Name im Drehbuch. Eine Münze zieht vom Start- auf ein leeres Zielfeld.
// Der Stand steht in Spalte 3 der Zeile CoinArrayIndex ("1.1.0.2.2"); das Drehbuch prüft ihn auf die Lösung.
[System.Serializable]
public class MG_Coin : MonoBehaviour {
	public int CoinArrayIndex;
	public GameObject[] Objs;
	public string[] ObjA3Names;
	public int[] ObjIndices;
	public int Spalten;
	public int Zeilen;
	public int[,] myArray;
	public GameObject[,] goArray;
	public int startZ;
	public int startS;
	public int endZ;
	public int endS;
	public int OffsetStartS;
	public int OffsetStartZ;
	public int SpaceSpalten;
	public int SpaceZeilen;

	public virtual void Load(string para) {
		CoinArrayIndex = int.Parse(para);
		ObjIndices = new int[Objs.Length];
		for (int o = 0; o < Objs.Length; o++) {
			// Searches from the current scene row, at least 0. The first match wins, and if none
			// matches the index stays 0.
			for (int i = Mathf.Max(Data.currentSceneIndex, 0); i < Data.aObj.GetLength(0); i++) {
				if (Data.aObj[i, 1] == ObjA3Names[o]) {
					ObjIndices[o] = i;
					break;
				}
			}
		}
		string[] rawValues = Data.aObj[CoinArrayIndex, (int)ObjColumns.values].Split('.');
		myArray = new int[Zeilen, Spalten];
		if (goArray == null)
			goArray = new GameObject[Zeilen, Spalten];
		for (int z = 0; z < Zeilen; z++) {
			for (int s = 0; s < Spalten; s++) {
				// Row-major layout, e.g. with Spalten 3, cell z1 s2 reads entry 5.
				int i = z * Spalten + s;
				myArray[z, s] = int.Parse(rawValues[i]);
				if (goArray[z, s] != null)
					GameObject.Destroy(goArray[z, s]);
				// The stored value selects the prefab, so it must be a valid index into Objs.
				goArray[z, s] = (GameObject)GameObject.Instantiate(Objs[myArray[z, s]]);
				goArray[z, s].transform.localPosition = new Vector3(OffsetStartS + s * SpaceSpalten, OffsetStartZ + z * SpaceZeilen, -2);
				// A cell is named after its coin type's row, so a click on it reaches that row's
				// script.
				goArray[z, s].name = ObjIndices[myArray[z, s]].ToString();
				goArray[z, s].GetComponent<MG_Coin_Button>().SetValues(z, s);
			}
		}
	}

	public virtual void ReportStartClick(int spalte, int zeile) {
		startS = spalte;
		startZ = zeile;
	}

	public virtual void ReportEndClick(int spalte, int zeile) {
		endS = spalte;
		endZ = zeile;
		if (myArray[startZ, startS] != 0 && myArray[endZ, endS] == 0) {
			myArray[endZ, endS] = myArray[startZ, startS];
			myArray[startZ, startS] = 0;
			Save();
			// Reloading destroys and recreates every cell object to show the moved coin.
			Load(CoinArrayIndex.ToString());
		}
	}

	public virtual void Save() {
		string str = string.Empty;
		for (int z = 0; z < Zeilen; z++) {
			for (int s = 0; s < Spalten; s++) {
				str += myArray[z, s] + ".";
			}
		}
		Data.aObj[CoinArrayIndex, (int)ObjColumns.values] = str.Substring(0, str.Length - 1);
	}
}
