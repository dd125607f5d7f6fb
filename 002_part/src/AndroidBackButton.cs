/*
 * On release of Escape (the Android back key), closes an open inventory first; otherwise, when the
 * menu or play state allows, nearly freezes time, stops syncing and shows the requester and plane.
 */
using System;
using UnityEngine;

[Serializable]
public class AndroidBackButton : MonoBehaviour
{
	public GameObject requester;
	public GameObject plane;
	
	public virtual void Start(){}
	
	public virtual void Update()
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
		 	if (Data.MGS.inInventory)  
		 	{
		 		Data.MGS.hideInventory();
		 		return;
		 	}
			// Groups as (menu && !blockMenuInput) || ((gameplay conditions) || inDialogState), so
			// an open dialog alone is enough to open the requester.
			if(Data.menu && !Data.blockMenuInput || (!Data.MGS.blockInput && Data.MGS.playMode && !Data.MGS.inDialogState && Data.interpreterWork || Data.MGS.inDialogState))
			{
				Time.timeScale = 0.00000000001f;
				Data.sync = false;
				this.requester.SetActive(true);
				this.plane.SetActive(true);
				Data.blockMenuInput = true;
			}
		} 
	}
}
