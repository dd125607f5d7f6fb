/*
 * Loads a tile-placement puzzle from Data.aObj records and tracks it until it is solved. SetPuzzle
 * reads three record indices plus a reward index and parses each record's '#'-separated rows of
 * comma-separated numbers into the current, target and offset tables. SetTiles then places the
 * named scene objects and attaches a PuzzlePiece to each. Pieces report their moves back through
 * Speichern, which rewrites the current-state record and calls Gewinn. When every row matches its
 * target, fertig is set and the reward action runs through the Interpreter on PanelInventory;
 * Update mirrors MainGameScript's cur2DObj so pieces can read it.
 */
using UnityEngine;

[System.Serializable]
	public class Puzzle : MonoBehaviour {
	
	public MainGameScript MGS ;
	public bool rotation = true ;
	public bool tiefe = true ;
	public int startX ;
	public int startY ;
	public int difX = 320 ;
	public int difY = 320 ;
	public int varIndexIst ;
	public int varIndexSoll ;
	public int varIndexGewinn ;
	public int varIndexOffset ;
	/// <summary>
	/// One row per tile, up to 20 rows; columns hold the tile id, x, y, z and a direction index
	/// from 0 to 3.
	/// </summary>
	public float[,] parameterIst = new float[20, 5];
	/// <summary>
	/// Target rows hold id, x and y; Gewinn compares column 3 against the direction held in
	/// parameterIst column 4.
	/// </summary>
	public float[,] parameterSoll = new float[20, 4];
	public float[,] paramOffset = new float[20, 4];
	public int anzTiles ;
	/// <summary>
	/// Shared drag depth: SetPuzzle lowers it to the smallest z read while tiefe is set, and each
	/// grab in PuzzlePiece pushes it 0.1 lower.
	/// </summary>
	public float zPos = -110.0f ;
	public bool fertig = false ;
	public int cur2DObj = -1 ;
	
	public void  Start (){
		MGS = (MainGameScript) GameObject.Find("Main").GetComponent(typeof(MainGameScript)) ;
	}
	
	public void  Update (){
		cur2DObj = MGS.cur2DObj ;
	}
	
	public void  SetPuzzle ( string para  ){
		// para has the form "istIndex,sollIndex,offsetIndex,gewinnIndex"; the first three select
		// rows of Data.aObj whose values column is parsed below.
		var paras = para.Split(","[0]) ;
		varIndexIst = int.Parse(paras[0]) ;
		string paraIst = Data.aObj[varIndexIst, (int)ObjColumns.values] ;
		varIndexSoll = int.Parse(paras[1]) ;
		string paraSoll = Data.aObj[varIndexSoll, (int)ObjColumns.values] ;
		varIndexOffset = int.Parse(paras[2]) ;
		string paraOffset = Data.aObj[varIndexOffset, (int)ObjColumns.values] ;
		varIndexGewinn = int.Parse(paras[3]) ;
		
		var anzTilesPara = new string[] {} ;
		var array = new string[] {} ;
		int i = 0 ;
		int ik = 0 ;
		anzTilesPara = paraIst.Split("#"[0]) ;
		anzTiles = anzTilesPara.Length ;
		for (i = 0; i < anzTilesPara.Length; i++) {
			array = anzTilesPara[i].Split(","[0]) ;
			for (ik = 0; ik < array.Length; ik++) {
				// Empty fields are skipped, so their cell keeps its earlier value.
				if (array[ik] != "") {
					parameterIst[i, ik] = float.Parse(array[ik]) ;
					// Column 3 is z, so with tiefe on, zPos ends as the lowest of -110 and every
					// tile's z.
					if (ik == 3 && tiefe && parameterIst[i, ik] < zPos) {
						zPos = parameterIst[i, ik] ;
					}
				}
			}
		}
		anzTilesPara = paraOffset.Split("#"[0]) ;
		// The offset record's row count replaces the count taken from the current-state record,
		// and SetTiles, Speichern and Gewinn loop over this later count.
		anzTiles = anzTilesPara.Length ;
		for (i = 0; i < anzTilesPara.Length; i++) {
			array = anzTilesPara[i].Split(","[0]) ;
			for (ik = 0; ik < array.Length; ik++) {
				if (array[ik] != "") {
					paramOffset[i, ik] = float.Parse(array[ik]) ;
				}
			}
		}
		anzTilesPara = paraSoll.Split("#"[0]) ;
		for (i = 0; i < anzTilesPara.Length; i++) {
			array = anzTilesPara[i].Split(","[0]) ;
			for (ik = 0; ik < array.Length; ik++) {
				if (array[ik] != "") {
					parameterSoll[i, ik] = float.Parse(array[ik]) ;
				}
			}
		}
		SetTiles() ;
	}
	
	public void  SetTiles (){
		for (int i = 0; i < anzTiles; i++) {
			// Tiles are looked up by the float id's ToString, so id 5 looks for an object named
			// "5"; ids with no matching object are skipped.
			GameObject tile  =  GameObject.Find(parameterIst[i, 0].ToString());
			if (tile != null) {
				Vector3 pos = tile.transform.localPosition ;
				pos.x = parameterIst[i, 1] ;
				pos.y = parameterIst[i, 2] ;
				pos.z = parameterIst[i, 3] ;
				tile.transform.localPosition = pos ;
				// Direction 0 to 3 selects one of four fixed Euler sets, the same table as
				// PuzzlePiece.rot; any other value leaves the rotation as it is.
				if (parameterIst[i, 4] == 0) {
					SetEuler(tile, 90, 180, 0) ;
				} else if (parameterIst[i, 4] == 1) {
					SetEuler(tile, 0, 270, 90) ;
				} else if (parameterIst[i, 4] == 2) {
					SetEuler(tile, 270, 0, 0) ;
				} else if (parameterIst[i, 4] == 3) {
					SetEuler(tile, 0, 90, 270) ;
				}
				// The new piece gets the puzzle's rotation flag, its direction, grid offsets from
				// offset columns 1 and 2, and a back reference used for saving.
				tile.AddComponent(typeof(PuzzlePiece)) ;
				((PuzzlePiece) tile.GetComponent(typeof(PuzzlePiece))).rotation = rotation ;
				((PuzzlePiece) tile.GetComponent(typeof(PuzzlePiece))).richtung = (int) parameterIst[i, 4] ;
				((PuzzlePiece) tile.GetComponent(typeof(PuzzlePiece))).xOffset = paramOffset[i, 1] ;
				((PuzzlePiece) tile.GetComponent(typeof(PuzzlePiece))).yOffset = paramOffset[i, 2] ;
				((PuzzlePiece) tile.GetComponent(typeof(PuzzlePiece))).scriptPuzzle = this ;
			}
		}
	}
	
	void  SetEuler ( GameObject obj , float x , float y , float z  ){
		// Each axis is written in a separate step that rereads the angles Unity reports, so every
		// step builds on the result of the one before.
		Vector3 euler = obj.transform.localEulerAngles ;
		euler.x = x ;
		obj.transform.localEulerAngles = euler ;
		euler = obj.transform.localEulerAngles ;
		euler.y = y ;
		obj.transform.localEulerAngles = euler ;
		euler = obj.transform.localEulerAngles ;
		euler.z = z ;
		obj.transform.localEulerAngles = euler ;
	}
	
	/// <summary>
	/// para1 is a tile id; the matching row takes the new x, y, z and direction, and every row is
	/// then written back to the current record as "id,x,y,z,dir#".
	/// </summary>
	public void  Speichern ( float para1 , float para2 , float para3 , float para4 , float para5  ){
		string para = "" ;
		for (int i = 0; i < anzTiles; i++) {
			if (parameterIst[i, 0] == para1) {
				parameterIst[i, 1] = para2 ;
				parameterIst[i, 2] = para3 ;
				parameterIst[i, 3] = para4 ;
				parameterIst[i, 4] = para5 ;
			}
			para += parameterIst[i, 0] + "," + parameterIst[i, 1] + "," + parameterIst[i, 2] + "," + parameterIst[i, 3] + "," + parameterIst[i, 4] + "#" ;
		}
		Data.aObj[varIndexIst, (int)ObjColumns.values] = para ;
		Gewinn() ;
	}
	
	public void  Gewinn (){
		// Rows are matched by position, not by id; id, x, y and direction must equal the target
		// exactly, and z is ignored.
		bool gewinn = true ;
		for (int i = 0; i < anzTiles; i++) {
			if (parameterIst[i, 0] != parameterSoll[i, 0] || parameterIst[i, 1] != parameterSoll[i, 1] || parameterIst[i, 2] != parameterSoll[i, 2] || parameterIst[i, 4] != parameterSoll[i, 3]) {
				gewinn = false ;
			}
		}
		if (gewinn) {
			fertig = true ;
			print("gewinn = " + varIndexIst + " - " + varIndexSoll + " - " + varIndexGewinn) ;
			print("richtig!") ;
			((Interpreter) GameObject.Find("PanelInventory").GetComponent(typeof(Interpreter))).SetAction(varIndexGewinn, (int)ObjColumns.interact) ;
		}
	}
}
