/*
 * On mouse release over this object's collider, asks the Loading object's component to load data.
 */
using UnityEngine;

[System.Serializable]
public class UpdateScreenPlay : MonoBehaviour {
	
	public UpdateScreenPlay() 
	{
		
	}

	public virtual void Start() 
	{	
		
	}

	public virtual void Update() 
	{
	}
	
	public virtual void OnMouseUp() 
	{
		((Loading)GameObject.Find("Loading").GetComponent(typeof(Loading))).LoadData();
	}
}
