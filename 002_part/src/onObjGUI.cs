using UnityEngine;

[System.Serializable]
public class onObjGUI : MonoBehaviour {
	
	public string sName;
	public GameObject go;
	public bool over;
	
		// Use this for initialization
	public void  Start (){
		if (name.Substring(0,1) == "!")
			sName = name.Substring(1);
		else
			sName = name;
	}
	
		// Update is called once per frame
	public void  Update (){
		// für Touchscreens muss eine Hilfsfunktion an statt der Mousover und Mousebutton Funktionen geschaltet werden
		if (Input.touchCount>0){
			// Only the first touch drives the emulated mouse events.
			Touch t = Input.touches[0];
			//Mousedown ersetzen 
			if ((t.phase == TouchPhase.Began) && gameObject.guiTexture.HitTest (t.position)){
				OnMouseDown();
			//Mousover ersetzen
			} else if (over == false) {
				// over makes OnMouseOver fire once per touch hover, where the mouse version fires
				// every frame.
				if ((t.phase == TouchPhase.Moved) && gameObject.guiTexture.HitTest (t.position)){
					over = true;
					OnMouseOver();
				}
			} else {
			//Mouseexit ersetzen
				if (((t.phase == TouchPhase.Moved) && !(gameObject.guiTexture.HitTest (t.position))) || (t.phase == TouchPhase.Ended)){
					over = false;
					OnMouseExit();
				} 
			}
		}
	}
	
	public void  OnMouseOver (){
		print("OnMouseOver = " + sName);
		go = GameObject.Find("hand").gameObject;
		Vector3 pos = go.transform.position;
		// The hand moves to x 0.9 on hover and back to 0.6 on exit.
		pos.x = 0.9f;
		go.transform.position = pos;
	}
	
	public void  OnMouseExit (){
		print("OnMouseExit = " + sName);
		go = GameObject.Find("hand").gameObject;
		Vector3 pos = go.transform.position;
		pos.x = 0.6f;
		go.transform.position = pos;
	}
	
	public void  OnMouseDown (){
		print("OnMouseDown = " + sName);
		// The shared flag lets only the first handler act on a click; nothing here clears it.
		if (Data.clickRecognized) return;
		Data.clickRecognized = true;
		go = GameObject.Find("auge").gameObject;
		// Verschieben das Auge in die Mitte wenn es nicht da ist und links wenn es in der Mitte ist
		Vector3 pos = go.transform.position;
		// This toggles between 0.5 and 0 using an exact float comparison.
		if (go.transform.position.x == 0.5f){
			pos.x = 0;
		} else {
			pos.x = 0.5f;
		}
		go.transform.position = pos;
	}
	
}
