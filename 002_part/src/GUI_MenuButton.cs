using System;
using UnityEngine;

[Serializable]
public class GUI_MenuButton : MonoBehaviour
{
	public int slotIndex;
	public string sName;
	public bool over;   // the mouse cursor is over the object
	public bool touchBeganHere = false; // Tracking if the touch has begun inside the Texture
	public MainGameScript MGS;
	public GUI_Button_Feedback highlighting;    // GUIElement is showed, when the mouse is over the button
	
	public void Start()
	{
		// The name must not be empty, because Substring(0, 1) throws on an empty string.
		if (this.name.Substring(0, 1) == "!")
			sName = this.name.Substring(1);   // replaces rendered numbers (starting from 0) in inspector with the name of the element (starting from !0)
		else
			sName = this.name;
		
		// Data.aObj is read as rows of 16 columns, so 320 elements give 20 rows. When column 1 of
		// a row equals sName, sName becomes that row's index, and the last match wins. With no
		// match, sName keeps the name, which must then already be a number for the int.Parse
		// below.
		for (var a = 0; a < Data.aObj.LongLength / 16; a++)
		{
			if (Data.aObj[a, 1] == sName)
				sName = a.ToString();
		}
		MGS = (MainGameScript)GameObject.Find("Main").GetComponent(typeof(MainGameScript));
		
		if ((GUI_Button_Feedback)this.gameObject.GetComponent(typeof(GUI_Button_Feedback)))
			highlighting = (GUI_Button_Feedback)this.gameObject.GetComponent(typeof(GUI_Button_Feedback));
	} // func
	
	public void Update()
	{
		// Only a single touch is handled. With two or more fingers this button ignores input.
		if (Input.touchCount == 1)
		{
			Touch touch = Input.touches[0];
			
			if (over)
				OnMouseOver();
			
			// if the touch has began over the texture
			if (touch.phase == TouchPhase.Began
			    && this.gameObject.guiTexture.HitTest(touch.position))
			{
				over = true;
				touchBeganHere = true;
				OnMouseEnter();
			}
			// if the touch ended over the texture
			if (over && touch.phase == TouchPhase.Ended)
			{
				touchBeganHere = false;
				OnMouseUp();
				OnMouseExit();
			}
			
			// if the touch is now over the texture
			if (over)
			{
				// if the touch has moved away
				if (touch.phase == TouchPhase.Moved
				    && !this.gameObject.guiTexture.HitTest(touch.position))
				{
					over = false;
					touchBeganHere = false;
					OnMouseExit();
				}
			}
			// if the touch is not in this texture
			else
			{
				// if the touch moved inside
				if (touch.phase == TouchPhase.Moved
				    && this.gameObject.guiTexture.HitTest(touch.position))
				{
					over = true;
					OnMouseOver();
				}
			}
		}
	} // func
	
	public void OnMouseOver()
	{
		if (!MGS.blockInput && MGS.playMode && !MGS.inDialogState && Data.interpreterWork && Data.curIconOnMouse == -1)   // if there's no item under the cursor at all
		{
			over = true;
			MGS.setNewGuiMouseOver(int.Parse(sName));
		}
	}
	
	public void OnMouseEnter()
	{
		
	} // func
	
	public void OnMouseDown()
	{

	} // func
	
	
	public void OnMouseExit()
	{
		over = false;
	} // func
	
	
	public void OnMouseUp()
	{
		print("Klick");
		// clickRecognized is set below, so one press opens the menu only once.
		if (!Data.clickRecognized && !MGS.blockInput && MGS.playMode && !MGS.inDialogState && Data.interpreterWork && Data.curIconOnMouse == -1 && over && Data.sync)
		{
			if (highlighting)
			{
				highlighting.Click();
				
				if (highlighting.clickSound)
					MGS.interpreter.PlaySound(highlighting.clickSound);
			}
			print("Klick Executed");
			MGS.inventory.ClearOrderIcons();
			Data.clickRecognized = true;
			over = false;
			Data.menu = true;
			MGS.TooltipTopAlwaysVisible = false;
			MGS.hideTooltip();
			((MenuLoadSavePanel)GameObject.Find("PanelInGameLoadSave").GetComponent(typeof(MenuLoadSavePanel))).Show();
			((MenuOptionsPanel)GameObject.Find("PanelOptions").GetComponent(typeof(MenuOptionsPanel))).Hide();
			MGS.touchFeedbackState = 0;
			MGS.BlockPlayerInput(true);
			MGS.HideInterfaceFull();
			MGS.playMode = false;
			// A near-zero time scale all but stops scaled time. GUI_NewSlotButton sets it back to
			// 1.
			Time.timeScale = 0.00000000001f;
			MGS.ResetGUIMouseOver();
			
			if (Data.closeUpButton != null)
			{
				// Stores the close-up button's active state before hiding it.
				Data.closeUpButtonActive = Data.closeUpButton.gameObject.activeSelf;
				Data.closeUpButton.gameObject.SetActive(false);
			}
			
			if (CData.upsightManager != null)
				CData.upsightManager.SendContentRequest("LoadSave");
		}
	} // func
}
