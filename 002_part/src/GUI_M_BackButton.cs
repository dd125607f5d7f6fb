/*
 * Closes the main-menu sub-panels and brings the button group back, unless
 * LocalizationManager.chosenNotReadyLanguage is set. That flag is written by GUI_LocaTestButton on
 * each speech click, and while it is set this button shows a requester and a black plane instead.
 * Update maps the first touch onto the mouse handlers. OnMouseUp does its own hit tests because
 * Update clears over before calling it.
 */
using UnityEngine;
[System.Serializable]
public class GUI_M_BackButton: MonoBehaviour
{
    public bool over;
    public bool touchBeganHere;
    public  MainGameScript MGS;
    public GameObject buttons;
    public GameObject backButton;
    public GameObject requester;
    public GameObject blackPlane;
    public GUI_Button_Feedback highlighting;
	
    public GUI_M_BackButton()
    {
    }
    public virtual void  Start()
    {
        this.MGS = ((MainGameScript)(GameObject.Find("Main").GetComponent(typeof(MainGameScript))));
        if (((GUI_Button_Feedback)(this.gameObject.GetComponent(typeof(GUI_Button_Feedback)))))
            this.highlighting = ((GUI_Button_Feedback)(this.gameObject.GetComponent(typeof(GUI_Button_Feedback))));
    }
    
    public virtual void  Update()
    {
        if (Input.touchCount > 0)
        {
            Touch touch = Input.touches[0];
            if (this.over) { this.OnMouseOver(); }
            if ((touch.phase == TouchPhase.Began) && this.gameObject.guiTexture.HitTest(touch.position))
            {
            
                this.over = true;
                this.touchBeganHere = true;
                this.OnMouseEnter();
            }
            if ((this.over) && (touch.phase == TouchPhase.Ended))
            {
                this.touchBeganHere = false;
                this.over = false;
                this.OnMouseUp();
                this.OnMouseExit();
            }
            if (this.over)
            {
                if ((touch.phase == TouchPhase.Moved) && (!this.gameObject.guiTexture.HitTest(touch.position)))
                {
                    this.over = false;
                    this.touchBeganHere = false;
                    this.OnMouseExit();
                }
            }
            else
            {
                if ((touch.phase == TouchPhase.Moved) && (this.gameObject.guiTexture.HitTest(touch.position)))
                {
                    this.over = true;
                    this.OnMouseOver();
                }
            }
         
        }
    }
    
    public virtual void  OnMouseOver()
    {
    }
    
    public virtual void  OnMouseEnter()
    {
    }
    
    public virtual void  OnMouseDown()
    {
    }
    
    public virtual void  OnMouseExit()
    {
    }
    
    public virtual void  OnMouseUp()
    {
        // With no active touch the default Touch is kept, so its position is the zero vector.
        Touch touch = default(Touch);
        if (Input.touchCount > 0) { touch = Input.touches[0]; }
        // Accepts the release if over is set, or if the touch position or the mouse position hits
        // the GUITexture.
        if ((this.over)||((this.gameObject.guiTexture.HitTest( touch.position)) ||(this.gameObject.guiTexture.HitTest(Input.mousePosition))))
            if (!Data.clickRecognized && !Data.blockMenuInput)
            {
                if ((this.highlighting))
                {
                    this.highlighting.Click();
                    if ((this.highlighting.clickSound))
                        this.MGS.interpreter.PlaySound(this.highlighting.clickSound);
                }
                Data.clickRecognized = true;
                if (!LocalizationManager.chosenNotReadyLanguage)
                {
                    ((CinemaPanel)GameObject.Find("PanelCinema").GetComponent(typeof(CinemaPanel))).Hide();
                    ((CreditsPanel)GameObject.Find("PanelCredits").GetComponent(typeof(CreditsPanel))).Hide();
                    ((MenuOptionsPanel)GameObject.Find("PanelMOptions").GetComponent(typeof(MenuOptionsPanel))).Hide();
                    ((MenuLoadSavePanel)GameObject.Find("PanelMLoadSave").GetComponent(typeof(MenuLoadSavePanel))).Hide();
                    // Every panel the other menu buttons open is hidden, without checking which
                    // one is showing; then the group returns and this button hides itself.
                    this.buttons.SetActive(true);
                    this.gameObject.SetActive(false);
                    // Reached only on a successful close, so nothing is saved while a not-ready
                    // language blocks leaving.
                    Data.SaveGameProperties();
                }
                else
                {   print("Eine nicht heruntergeladene Sprache wurde gewählt. Laden sie sie herunter oder wählen sie ein andere.");
                    // The panel and this back button stay as they are; only the requester and
                    // black plane appear.
                    requester.SetActive(true);
                    blackPlane.SetActive(true);
                }
            }
    }
    
    
    public virtual void  Main()
    {
    }


}
