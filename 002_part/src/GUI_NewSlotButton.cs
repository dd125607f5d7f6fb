/*
 * Saves the game into a new slot when this button is released, then closes the in-game load/save
 * panel and returns to play. Unity runs the IEnumerator-returning OnMouseUp as a coroutine, so it
 * can pause for a frame mid-click. The other mouse and update handlers do nothing. Start must run
 * first so that MGS and highlighting are set.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class GUI_NewSlotButton : MonoBehaviour
{
	public int slotIndex;
	public string sName;
	public bool over;   // the mouse cursor is over the object
	public bool touchBeganHere = false; // Tracking if the touch has begun inside the Texture
	public MainGameScript MGS;
	public GameObject savingMessage;
	public GameObject plane;
	public GUI_Button_Feedback highlighting;    // GUIElement is showed, when the mouse is over the button
	
	public void Start()
	{
		MGS = (MainGameScript)GameObject.Find("Main").GetComponent(typeof(MainGameScript));
		
		if ((GUI_Button_Feedback)this.gameObject.GetComponent(typeof(GUI_Button_Feedback)))
			highlighting = (GUI_Button_Feedback)this.gameObject.GetComponent(typeof(GUI_Button_Feedback));
	} // func
	
	public void Update()
	{
	} // func
	
	public void OnMouseOver()
	{
	} // func
	
	public void OnMouseEnter()
	{
		
	} // func
	
	public void OnMouseDown()
	{

	} // func
	
	
	public void OnMouseExit()
	{
	} // func
	
	
	public IEnumerator OnMouseUp()
	{
		if (!Data.clickRecognized && !Data.blockMenuInput)
		{
			if (highlighting)
			{
				highlighting.Click();
				
				if (highlighting.clickSound)
					MGS.interpreter.PlaySound(highlighting.clickSound);
			}
			// This flag is set but never cleared here, so later clicks on any button that checks
			// it are ignored until other code resets it.
			Data.clickRecognized = true;
			plane.SetActive(true);
			savingMessage.SetActive(true);
			// Yielding after showing the overlay lets it be drawn before the save runs.
			yield return new WaitForSeconds(0.00000000001f);
			Data.SaveFromNew();
			// This undoes the near-zero time scale that GUI_MenuButton sets when it opens this
			// panel.
			Time.timeScale = 1;
			savingMessage.SetActive(false);
			plane.SetActive(false);
			((MenuLoadSavePanel)GameObject.Find("PanelInGameLoadSave").GetComponent(typeof(MenuLoadSavePanel))).Hide();
			Data.menu = false;
			MGS.TooltipTopAlwaysVisible = true;
			MGS.showTooltip();
			MGS.click = false;
			MGS.interact = false;
			MGS.BlockPlayerInput(false);
			CData.interfaceManager.Show();
			
			// If a return to the main menu was requested, the game goes there right after saving.
			if (Data.wantsToMenu)
			{
				((MenuLoadSavePanel)GameObject.Find("PanelInGameLoadSave").GetComponent(typeof(MenuLoadSavePanel))).Hide();
				Data.menu = true;
				((MainGameScript)MGS.GetComponent(typeof(MainGameScript))).GoToMainMenu();
			}
		}
	} // func
}
