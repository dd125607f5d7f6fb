/*
 * Opens the cinema panel from the main menu, hiding the button group and showing backButton, which
 * GUI_M_BackButton uses to close it again. Update turns the first touch into mouse-handler calls
 * using the GUITexture hit test. OnMouseOver highlights only while a touch or the left mouse
 * button is held; OnMouseExit removes the highlight.
 */
using UnityEngine;
[System.Serializable]
public class GUI_M_CinemaButton : MonoBehaviour
{
    public bool over;
    public bool touchBeganHere;
    public  MainGameScript MGS;
    public GameObject buttons;
    public GameObject backButton;
    
    public Touch touch;
    public GUI_Button_Feedback highlighting;
	
    public GUI_M_CinemaButton()
    {
    }
    public virtual void  Start()
    {
        if (((GUI_Button_Feedback)(this.gameObject.GetComponent(typeof(GUI_Button_Feedback)))))
            this.highlighting = ((GUI_Button_Feedback)(this.gameObject.GetComponent(typeof(GUI_Button_Feedback))));
        this.MGS = ((MainGameScript)(GameObject.Find("Main").GetComponent(typeof(MainGameScript))));
    }
    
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
                this.over = false;
                this.OnMouseUp();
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
        if ((this.highlighting))
            if ((Input.touchCount > 0) || (Input.GetMouseButton(0))) this.highlighting.Over();
    }
    
    public virtual void  OnMouseEnter()
    {
    }
    
    public virtual void  OnMouseDown()
    {
    }
    
    public virtual void  OnMouseExit()
    {
        if ((this.highlighting))
            this.highlighting.Exit();
    }
    
    public virtual void  OnMouseUp()
    {
        // The stored touch is refreshed only while a touch exists; otherwise the sample from an
        // earlier frame is hit-tested below.
        if (Input.touchCount > 0) this.touch = Input.touches[0];
       
        // over is already false when Update calls this, so a touch release is accepted by the
        // touch-position test, and a mouse release by the mouse-position test.
        if ((this.over)|| ((this.gameObject.guiTexture.HitTest(this.touch.position)) ||(this.gameObject.guiTexture.HitTest(Input.mousePosition))))
        {
            if ((this.highlighting))
            {
                this.highlighting.Click();
                if ((this.highlighting.clickSound))
                    this.MGS.interpreter.PlaySound(this.highlighting.clickSound);
            }
            ((CinemaPanel)GameObject.Find("PanelCinema").GetComponent(typeof(CinemaPanel))).Show();
            this.buttons.SetActive(false);
            this.backButton.SetActive(true);
            // Cleared so the following frames do not treat the button as still pressed.
            this.over = false;
        }
    }
    
    
    public virtual void  Main()
    {
    }


}
