using System;
using UnityEngine;

[Serializable]
public class GUI_OptionsButton : MonoBehaviour
{
    public int slotIndex;
    public string sName;
    public bool over;   // the mouse cursor is over the object
    public bool touchBeganHere = false; // Tracking if the touch has begun inside the Texture
	public MainGameScript MGS;
	public GUI_Button_Feedback highlighting;    // GUIElement is showed, when the mouse is over the button
	
    public void Start()
    {
		MGS = (MainGameScript)GameObject.Find("Main").GetComponent(typeof(MainGameScript));
		
		if ((GUI_Button_Feedback)this.gameObject.GetComponent(typeof(GUI_Button_Feedback)))
			highlighting = (GUI_Button_Feedback)this.gameObject.GetComponent(typeof(GUI_Button_Feedback));
    } // func
	
    public void Update()
    {
        // Any number of touches is accepted, but only the first one is tested.
        if (Input.touchCount > 0)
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
				over = false;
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
	
    public void OnMouseUp()
    {
        // Only blockMenuInput gates this, not clickRecognized, so every press runs it again. It
        // hides the load/save panel and shows both PanelOptions and PanelOptionsGUI.
        if (!Data.blockMenuInput)
		{
			// clickSound
			if (highlighting)
			{
				highlighting.Click();
				
				if (highlighting.clickSound)
					MGS.interpreter.PlaySound(highlighting.clickSound);
			}
			((MenuLoadSavePanel)GameObject.Find("PanelInGameLoadSave").GetComponent(typeof(MenuLoadSavePanel))).Hide();
			((MenuOptionsPanel)GameObject.Find("PanelOptions").GetComponent(typeof(MenuOptionsPanel))).Show();
			((MenuOptionsPanel)GameObject.Find("PanelOptionsGUI").GetComponent(typeof(MenuOptionsPanel))).Show();
		}
    } // func
}
