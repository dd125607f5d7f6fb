/*
 * Lets the mouse drag, rotate and snap a puzzle tile while the tile is MainGameScript's current 2D
 * object. Update slerps toward the orientation of the current direction each frame and follows the
 * cursor while the tile is held. On release the tile either turns a quarter step or is clamped and
 * snapped to the grid. Either way its new state goes to Puzzle.Speichern, which also checks for a
 * win. Dragging and clicking stop once the puzzle is fertig, but the slerp keeps running.
 */
using UnityEngine;

[System.Serializable]
public class PuzzlePiece : MonoBehaviour {
	
	/// <summary>
	/// Euler angles for each direction 0 to 3, matching the sets in Puzzle.SetTiles.
	/// </summary>
	public float[,] rot = new float[4, 3];
	public int richtung = 0 ;
	public Vector3 posMerker = Vector3.zero ;
	public Vector3 worldPoint = Vector3.zero ;
	public Vector3 offset = Vector3.zero ;
	public bool onMouse ;
	public float smooth = 10.0f ;
	public Puzzle scriptPuzzle ;
	public Camera cam ;
	public float xOffset = 0.0f ;
	public float yOffset = 0.0f ;
	public bool rotation = true ;
	public int id ;
	public float rotateTimer = 0 ;
	public float rotateTreshhold = 0.2f ;
	
	public void  Start (){
		rot[0, 0] = 90 ;
		rot[0, 1] = 180 ;
		rot[0, 2] = 0 ;
		
		rot[1, 0] = 0 ;
		rot[1, 1] = 270 ;
		rot[1, 2] = 90 ;
		
		rot[2, 0] = 270 ;
		rot[2, 1] = 0 ;
		rot[2, 2] = 0 ;
		
		rot[3, 0] = 0 ;
		rot[3, 1] = 90 ;
		rot[3, 2] = 270 ;
		
		cam = GameObject.Find("CamFront").camera;
		
		// The object's name must parse as an integer; it is compared with cur2DObj and also used
		// as the row key when saving.
		id = int.Parse(name);
		
		posMerker.x = transform.position.x ;
		posMerker.y = transform.position.y ;
		posMerker.z = transform.position.z ;
	}
	
	public void  Update (){
		
		Quaternion targetRot = Quaternion.Euler(rot[richtung, 0], rot[richtung, 1], rot[richtung, 2]) ;
		transform.rotation = Quaternion.Slerp(transform.rotation, targetRot, Time.deltaTime * smooth) ;
		
		if (!scriptPuzzle.fertig) {
			
			//bewegen-------------
			worldPoint = cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0)) ;
				
			if (onMouse) {
				Vector3 pos = transform.position ;
				pos.x = worldPoint.x + offset.x ;
				pos.y = worldPoint.y + offset.y ;
				pos.z = scriptPuzzle.zPos ;
				transform.position = pos ;
			}
			//--------------------		
			
			if (Input.GetMouseButtonDown(0) && id == scriptPuzzle.cur2DObj) {
				OnMouseDown2() ;
			}
			
			// A release on any other piece only drops it, at the shared depth when tiefe is set or
			// otherwise at its stored z if that is nonzero.
			if (Input.GetMouseButtonUp(0)) {
				if (id == scriptPuzzle.cur2DObj) {
				
					OnMouseUp2() ;
				} else {
					onMouse = false ;
					Vector3 pos = transform.position ;
					if (scriptPuzzle.tiefe) {
						pos.z = scriptPuzzle.zPos ;
						transform.position = pos ;
					} else if (posMerker.z != 0) {
						pos.z = posMerker.z ;
						transform.position = pos ;
					}
				}
			}
			
			if (onMouse) rotateTimer += Time.deltaTime ;
		}
	}
	
	public void OnMouseDown2() {
		onMouse = true ;
		
		posMerker.x = transform.position.x ;
		posMerker.y = transform.position.y ;
		posMerker.z = transform.position.z ;
		
		offset.x = transform.position.x - worldPoint.x ;
		offset.y = transform.position.y - worldPoint.y ;
		// Lowering the shared depth on each grab places the newest held piece in front of pieces
		// dropped earlier.
		scriptPuzzle.zPos = scriptPuzzle.zPos - 0.1f ;
		rotateTimer = 0 ;
	}
	
	public void OnMouseExit() {
		
	}
	
	public void OnMouseUp2() {
		onMouse = false ;
		
		int difFX = scriptPuzzle.difX / 2 ;
		int difFY = scriptPuzzle.difY / 2 ;
		
		// A short click, held for at most 0.2 s and kept within half a cell of the grab point,
		// rotates the piece; with difX 320 it must stay within 160 on x.
		if (rotation && rotateTimer <= rotateTreshhold && transform.position.x < posMerker.x + difFX && transform.position.x > posMerker.x - difFX && transform.position.y < posMerker.y + difFY && transform.position.y > posMerker.y - difFY) {
			richtung ++ ;
			if (richtung > 3) richtung = 0 ;
		//piece zurückschieben, wenn es ausserhalb des spielfeldes ist
		} else {
			Vector3 pos = transform.position ;
			// The position is clamped to fixed playfield bounds before snapping.
			if (pos.x < 1600) {
				pos.x = 1600 ;
			} 
			if (pos.x > 10065) {
				pos.x = 10065 ;
			}
			if (pos.y > -500) {
				pos.y = -500 ;
			}
			if (pos.y < -5900) {
				pos.y = -5900 ;
			}
			// x rounds to the nearest startX + n*difX, shifted by xOffset; with startX 0, difX
			// 320, xOffset 0 and x 500, round(1.5625) gives 2 and the result is 640.
			pos.x = Mathf.Round((pos.x + xOffset - scriptPuzzle.startX) / scriptPuzzle.difX) * scriptPuzzle.difX + scriptPuzzle.startX - xOffset ;
			pos.y = Mathf.Round((pos.y + yOffset - scriptPuzzle.startY) / scriptPuzzle.difY) * scriptPuzzle.difY + scriptPuzzle.startY - yOffset ;
			
			if (scriptPuzzle.tiefe) {
				pos.z = scriptPuzzle.zPos ;
			} else {
				pos.z = posMerker.z ;
			}
			transform.position = pos ;
		}
		Speichern() ;
	}
	
	public void  Speichern (){
		// Saves the local position, while dragging and snapping work in world position.
		scriptPuzzle.Speichern(float.Parse(name), transform.localPosition.x, transform.localPosition.y, transform.localPosition.z, richtung) ;
	}
	
	public void  Gewinn (){
		scriptPuzzle.Gewinn() ;
	}
}
