using UnityEngine;

[System.Serializable]
public class SetGUIToWorldPos : MonoBehaviour {
	
	public GameObject referenceObj;
	
	// Use this for initialization
	public void  Start (){
	}
	
	// Update is called once per frame
	public void  Update (){
	}
}
