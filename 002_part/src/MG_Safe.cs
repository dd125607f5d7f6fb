/*
 * Runs a safe grid. Load finds the row of the shared button script, parses the grid values, and
 * creates the button objects once. SetField then shows each value as a texture. Each click raises
 * one cell's value, saves, and refreshes the textures.
 */
using UnityEngine;

// Tresor-Minispiel: ein Feld von Knöpfen (Zeilen x Spalten), jeder mit einem Wert 0..Werte-1 (Textur je Wert).
// Der Stand steht in Spalte 3 der Zeile SafeArrayIndex ("0.3.9.1"); das Drehbuch prüft ihn auf die Lösung.
[System.Serializable]
public class MG_Safe : MonoBehaviour {
	public int SafeArrayIndex;
	public GameObject ObjButton;
	public string ObjButtonA3Name;
	public int ObjButtonIndex;
	public Texture[] ValueTextures;
	public int Werte = 10;
	public int Spalten;
	public int Zeilen;
	public int[,] myArray;
	public GameObject[,] goArray;
	public int OffsetStartS;
	public int OffsetStartZ;
	public int SpaceSpalten;
	public int SpaceZeilen;

	public virtual void Load(string para) {
		SafeArrayIndex = int.Parse(para);
		for (int i = Mathf.Max(Data.currentSceneIndex, 0); i < Data.aObj.GetLength(0); i++) {
			if (Data.aObj[i, 1] == ObjButtonA3Name) {
				ObjButtonIndex = i;
				break;
			}
		}
		string[] rawValues = Data.aObj[SafeArrayIndex, (int)ObjColumns.values].Split('.');
		myArray = new int[Zeilen, Spalten];
		if (goArray == null)
			goArray = new GameObject[Zeilen, Spalten];
		for (int z = 0; z < Zeilen; z++) {
			for (int s = 0; s < Spalten; s++) {
				int i = z * Spalten + s;
				myArray[z, s] = int.Parse(rawValues[i]);
				// Buttons are created only on the first Load; later loads keep them and only
				// retexture.
				if (goArray[z, s] == null) {
					goArray[z, s] = (GameObject)GameObject.Instantiate(ObjButton);
					goArray[z, s].transform.localPosition = new Vector3(OffsetStartS + s * SpaceSpalten, OffsetStartZ + z * SpaceZeilen, -2);
					// Every button carries the same name, the row index of ObjButtonA3Name.
					goArray[z, s].name = ObjButtonIndex.ToString();
					goArray[z, s].GetComponent<MG_Safe_Button>().SetValues(z, s);
				}
			}
		}
		SetField();
	}

	public virtual void SetField() {
		for (int z = 0; z < Zeilen; z++) {
			for (int s = 0; s < Spalten; s++) {
				// A value without a texture leaves the previous texture in place.
				if (myArray[z, s] < ValueTextures.Length)
					goArray[z, s].renderer.material.mainTexture = ValueTextures[myArray[z, s]];
			}
		}
	}

	public virtual void ReportClick(int spalte, int zeile) {
		// Wraps around, e.g. with Werte 10, value 9 becomes 0.
		myArray[zeile, spalte] = (myArray[zeile, spalte] + 1) % Werte;
		Save();
		SetField();
	}

	public virtual void Save() {
		string str = string.Empty;
		for (int z = 0; z < Zeilen; z++) {
			for (int s = 0; s < Spalten; s++) {
				str += myArray[z, s] + ".";
			}
		}
		// Drops the trailing '.', e.g. "0.3.9." becomes "0.3.9".
		Data.aObj[SafeArrayIndex, (int)ObjColumns.values] = str.Substring(0, str.Length - 1);
	}
}
