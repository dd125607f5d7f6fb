/*
 * Opens the credits panel from the main menu, hiding the button group and showing backButton, with
 * no highlight or click sound. Update maps the first touch onto the mouse handlers. OnMouseUp
 * accepts a release when over is set or when the touch or mouse position hits the GUITexture.
 */
using UnityEngine;
[System.Serializable]
public class GUI_M_CreditsButton : MonoBehaviour
{
    public bool over;
    public bool touchBeganHere;
    public  MainGameScript MGS;
    public GameObject buttons;
    public GameObject backButton;
	
    public GUI_M_CreditsButton()
    {
    }
    public virtual void  Start()
    {
        this.MGS = ((MainGameScript)(GameObject.Find("Main").GetComponent(typeof(MainGameScript))));
    }
    
    /// <summary>
    /// Update calls OnMouseOver every frame while over is set, and OnMouseOver only sets over
    /// again. Over therefore stays set until a release or a move off the texture clears it;
    /// OnMouseExit does not clear it.
    /// </summary>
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
    }
    
    public virtual void  OnMouseUp()
    {
        // With no active touch this default Touch has a zero position, so only the mouse test and
        // over remain meaningful.
        Touch touch = default(Touch);
        if (Input.touchCount > 0) { touch = Input.touches[0]; }
       
        if ((this.over) || ((this.gameObject.guiTexture.HitTest(touch.position)) ||(this.gameObject.guiTexture.HitTest(Input.mousePosition))))
        {
            ((CreditsPanel)GameObject.Find("PanelCredits").GetComponent(typeof(CreditsPanel))).Show();
            this.buttons.SetActive(false);
            this.backButton.SetActive(true);
            // Reset after opening so a later frame does not reuse the earlier press.
            this.over = false;
        }
    }
    
    
    public virtual void  Main()
    {
    }


}
