/*
 * Menu button that resumes play from the autosave. On release it leaves the menu, restores input,
 * time scale and play mode, then calls MGS.LoadAutoSave. Start hides it when Data.autoSave is null
 * or empty. Update turns the first touch into the same mouse-handler calls, with over tracking
 * whether the finger is on the GUITexture.
 */
using UnityEngine;
[System.Serializable]
public class GUI_M_AutoSaveButton: MonoBehaviour
{
    public bool over;
    public bool touchBeganHere;
    public  MainGameScript MGS;
    public GUI_Button_Feedback highlighting;
    /// <summary>
    /// Stores the first touch from the latest frame that had any touch.
    /// </summary>
    public Touch touch;

    
    
    public GUI_M_AutoSaveButton()
    {
    }
    public virtual void  Start()
    {

        if (((GUI_Button_Feedback)(this.gameObject.GetComponent(typeof(GUI_Button_Feedback)))))
            this.highlighting = ((GUI_Button_Feedback)(this.gameObject.GetComponent(typeof(GUI_Button_Feedback))));
        // Requires an active object named "Main" with a MainGameScript; every click path uses MGS.
        this.MGS = ((MainGameScript)(GameObject.Find("Main").GetComponent(typeof(MainGameScript))));
        if ((Data.autoSave == null) || (Data.autoSave == string.Empty)) this.gameObject.SetActive(false);
        
    }
    
    /// <summary>
    /// Only the first touch counts. A touch beginning on the texture sets over. Moving off the
    /// texture clears it; moving back on sets it again. On release OnMouseUp runs before over is
    /// cleared, which matters because OnMouseUp acts only while over is true.
    /// </summary>
    public virtual void  Update()
    {
        if (Input.touchCount > 0)
        {
            this.touch = Input.touches[0];
            if (this.over) { this.OnMouseOver(); }
            if ((this.touch.phase == TouchPhase.Began) && this.gameObject.guiTexture.HitTest(this.touch.position))
            {
                this.over = true;
                this.touchBeganHere = true;
                this.OnMouseEnter();
            }
            if ((this.over) && (this.touch.phase == TouchPhase.Ended))
            {
                this.touchBeganHere = false;
                this.OnMouseUp();
                this.over = false;
                this.OnMouseExit();
            }
            if (this.over)
            {
                if ((this.touch.phase == TouchPhase.Moved) && (!this.gameObject.guiTexture.HitTest(this.touch.position)))
                {
                    this.over = false;
                    this.touchBeganHere = false;
                    this.OnMouseExit();
                }
            }
            else
            {
                if ((this.touch.phase == TouchPhase.Moved) && (this.gameObject.guiTexture.HitTest(this.touch.position)))
                {
                    this.over = true;
                    this.OnMouseOver();
                }
            }
            
           
        }
    }
    
    public virtual void  OnMouseOver()
    {
        this.over = true;
    }
    
    public virtual void  OnMouseEnter()
    {
    }
    
    public virtual void  OnMouseDown()
    {
    }
    
    public virtual void  OnMouseExit()
    {
        this.over = false;
    }
    
    /// <summary>
    /// Needs over and Data.sync both true. A mouse release counts only if OnMouseOver set over
    /// earlier. The state changes all happen before LoadAutoSave, and Data.clickRecognized marks
    /// the click as handled.
    /// </summary>
    public virtual void  OnMouseUp()
    {
        if ((this.over) && Data.sync)
        {
            if ((this.highlighting))
            {
                this.highlighting.Click();
                if ((this.highlighting.clickSound))
                    this.MGS.interpreter.PlaySound(this.highlighting.clickSound);
            }
            Data.menu = false;
            this.MGS.TooltipTopAlwaysVisible = true;
            this.MGS.BlockPlayerInput(false);
            this.MGS.playMode = true;
            Data.setPlayerPosition = true;
            Time.timeScale =1;
            Data.clickRecognized = true;
            this.MGS.LoadAutoSave();
            
        }
    }
    
    
    public virtual void  Main()
    {
    }


}
