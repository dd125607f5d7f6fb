/*
 * Runs a grid puzzle whose cell states (0 or 1) are kept as a dot-separated string in a Data.aObj
 * row. Load parses that string and creates one object per cell: ObjOn for 1, ObjOff otherwise.
 * Each object learns its row and column through MG_Sirius_Button. A move is a start click followed
 * by an end click: the state is updated, saved, reloaded and checked for the solved pattern. Load
 * relies on Start having allocated goArray.
 */
using UnityEngine;

[System.Serializable]
public class MG_Sirius : MonoBehaviour {
	public int SiriusArrayIndex;
	public GameObject ObjOn;
	public string ObjOnA3Name;
	public int ObjOnIndex;
	public GameObject ObjOff;
	public string ObjOffA3Name;
	public int ObjOffIndex;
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
	public void Start() {
		
		// Takes the first row from Data.currentSceneIndex onward whose column 1 matches; with no
		// match the index keeps its prior value.
		for(int i = Data.currentSceneIndex; i < Data.aObj.GetLength(0); i++) {
			if(Data.aObj[i, 1] == ObjOnA3Name) {
				ObjOnIndex = i;
				break;
			};
		};
		;
		for(int i = Data.currentSceneIndex; i < Data.aObj.GetLength(0); i++) {
			if(Data.aObj[i, 1] == ObjOffA3Name) {
				ObjOffIndex = i;
				break;
			};
		};;
		// Indexed [z, s]: z is the row (Zeilen), s the column (Spalten).
		goArray = (GameObject[,])System.Array.CreateInstance(typeof(GameObject), new int[]{Zeilen, Spalten});
	}
	
	public void Update() {
	}
	
	public virtual void Load(string para) {
		SiriusArrayIndex = int.Parse(para);
		// Expects at least Spalten*Zeilen numbers; fewer makes rawValues[i] throw.
		string[] rawValues = Data.aObj[SiriusArrayIndex, (int)ObjColumns.values].Split('.');
		myArray = (int[,])System.Array.CreateInstance(typeof(int), new int[]{Zeilen, Spalten});
		int z = 0;
		int s = 0;
		// Row-major walk: s wraps to 0 and z advances at Spalten, e.g. Spalten 5, i 7 gives z 1, s
		// 2.
		for(int i = 0; i < Spalten * Zeilen; i++) {
			// Removes the previous Load's object so reloading leaves one object per cell.
			if(goArray[z, s] != null) {
				GameObject.Destroy(goArray[z, s]);
			};
			myArray[z, s] = int.Parse(rawValues[i]);
			if(myArray[z, s] == 1) {
				goArray[z, s] = (GameObject)GameObject.Instantiate(ObjOn);
				// With OffsetStartS 0 and SpaceSpalten 2, column 3 lands at x 6.
				goArray[z, s].transform.localPosition = new Vector3((OffsetStartS + (s * SpaceSpalten)), (OffsetStartZ + (z * SpaceZeilen)), -2);
				goArray[z, s].name = ObjOnIndex.ToString();
				goArray[z, s].GetComponent<MG_Sirius_Button>().SetValues(z, s);
			}
			else {
				goArray[z, s] = (GameObject)GameObject.Instantiate(ObjOff);
				goArray[z, s].transform.localPosition = new Vector3((OffsetStartS + (s * SpaceSpalten)), (OffsetStartZ + (z * SpaceZeilen)), -2);
				goArray[z, s].name = ObjOffIndex.ToString();
				goArray[z, s].GetComponent<MG_Sirius_Button>().SetValues(z, s);
			};
			s++;
			if(s == Spalten) {
				s = 0;
				z++;
			};
		};
	}
	
	/// <summary>
	/// Shows the renderer only on cells holding 1, then writes the state back as Save does.
	/// </summary>
	public virtual void SetField() {
		int z = 0;
		int s = 0;
		string str = string.Empty;
		for(int i = 0; i < Spalten * Zeilen; i++) {
			if(myArray[z, s] == 1) {
				goArray[z, s].renderer.enabled = true;
			}
			else {
				goArray[z, s].renderer.enabled = false;
			};
			str += myArray[z, s] + ".";
			s++;
			if(s == Spalten) {
				s = 0;
				z++;
			};
		};
		// Drops the trailing dot, e.g. "1.0.1." becomes "1.0.1".
		Data.aObj[SiriusArrayIndex, (int)ObjColumns.values] = str.Substring(0, str.Length - 1);
	}
	
	/// <summary>
	/// ReportEndClick reads this cell, so the start click must come first.
	/// </summary>
	public virtual void ReportStartClick(int spalte, int zeile) {
		startS = spalte;
		startZ = zeile;
	}
	
	public virtual void ReportEndClick(int spalte, int zeile) {
		endS = spalte;
		endZ = zeile;
		// End is set before start is cleared, so a move onto the same cell leaves it 0.
		myArray[endZ, endS] = 1;
		myArray[startZ, startS] = 0;
		// Save writes the string that Load then re-reads to rebuild every cell object.
		Save();
		Load(SiriusArrayIndex.ToString());
		CheckForEnd();
	}
	
	public virtual void CheckForEnd() {
		// Only these eleven cells are checked; the indices need at least 8 rows and 5 columns.
		if(myArray[0, 0] == 1 && myArray[1, 0] == 1 && myArray[2, 1] == 1 && myArray[2, 3] == 1 && myArray[3, 2] == 1 && myArray[4, 2] == 1 && myArray[5, 2] == 1 && myArray[6, 1] == 1 && myArray[6, 3] == 1 && myArray[7, 0] == 1 && myArray[7, 4] == 1) {
			Data.aObj[SiriusArrayIndex, (int)ObjColumns.values] = "solved";
		};
	}
	
	public virtual void Save() {
		int z = 0;
		int s = 0;
		string str = string.Empty;
		for(int i = 0; i < Spalten * Zeilen; i++) {
			str += myArray[z, s] + ".";
			s++;
			if(s == Spalten) {
				s = 0;
				z++;
			};
		};
		Data.aObj[SiriusArrayIndex, (int)ObjColumns.values] = str.Substring(0, str.Length - 1);
	}
}
