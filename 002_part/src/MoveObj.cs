/*
 * Eases the object's height toward a value given to setPos, which sets the target y and arms
 * Update's per-frame Lerp.
 */
using UnityEngine;

[System.Serializable]
public class MoveObj : MonoBehaviour {
	
	public GameObject mainObj ;
	public Vector3 target ;
	public float speed = 4 ;
	public bool active1 = false ;
	
	public void  Start (){
		target = transform.position ;
	}
	
	public void  Update (){
		if (active1 && transform.position != target) {
			// Each frame covers a speed*deltaTime fraction of the remaining gap, so movement slows
			// as it nears the target.
			transform.position = Vector3.Lerp(transform.position, target, speed * Time.deltaTime) ;
			if (Vector3.Distance(target, transform.position) == 0) active1 = false ;
		}
	}
	
	public void  setPos ( float targetPos  ){
		target.y = targetPos ;
		active1 = true ;
	}
}
