using UnityEngine;

[System.Serializable]
public class loadTxt : MonoBehaviour {
	
	/// <summary>
	/// Assigned in the Inspector; nothing in this class reads it.
	/// </summary>
	public TextAsset myTextFile;
	
	public loadTxt() 
	{
		
	}

	// Use this for initialization
	public virtual void Start() 
	{
	}
	
	// Update is called once per frame
	public virtual void Update() 
	{
		
	}
}
