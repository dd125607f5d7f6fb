/*
 * Steps music or sound strength by one per click, within 0 to 5, then recomputes the GUI_Bar on
 * mask and applies the values through MGS.LoadOptions. optionIndex selects the action: 0 music
 * down, 1 music up, 2 sound down, 3 sound up. Any other value changes nothing but still refreshes.
 * Clicks are ignored while Data.blockMenuInput is set.
 */
using UnityEngine;
[System.Serializable]
public class GUI_M_BarButton: MonoBehaviour
{
    public bool over;
    public bool touchBeganHere;
    public  MainGameScript MGS;
    public int optionIndex;
    public GameObject mask;
    public Plane_Button_Feedback highlighting;
      
    
    
    public GUI_M_BarButton()
    {
    }
    public virtual void  Start()
    {
        if (((Plane_Button_Feedback)(this.gameObject.GetComponent(typeof(Plane_Button_Feedback)))))
            this.highlighting = ((Plane_Button_Feedback)(this.gameObject.GetComponent(typeof(Plane_Button_Feedback))));
        this.MGS = ((MainGameScript)(GameObject.Find("Main").GetComponent(typeof(MainGameScript))));
    }
    
    public virtual void  Update()
    {
       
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
        if (!Data.blockMenuInput)
        {
            if ((this.highlighting))
            {
                this.highlighting.Click();
                if ((this.highlighting.clickSound))
                    this.MGS.interpreter.PlaySound(this.highlighting.clickSound);
            }
            switch (this.optionIndex)
            {
                case 0:
                    // Clamped step: musicStrength 0 stays 0, 3 becomes 2; the up case keeps 5 at
                    // 5.
                    if (!(Data.musicStrength <= 0)) { Data.musicStrength = Data.musicStrength - 1; }
                    break;
                case 1:
                    if (!(Data.musicStrength >= 5)) { Data.musicStrength = Data.musicStrength + 1; }
                    
                    break;
                case 2:
                    if (!(Data.soundStrength <= 0)) { Data.soundStrength = Data.soundStrength - 1; }
                    
                    break;
                case 3:
                    if (!(Data.soundStrength >= 5)) { Data.soundStrength = Data.soundStrength + 1; }
                    
                    break;
            }
            ((GUI_Bar)this.mask.GetComponent(typeof(GUI_Bar))).computePosition();
            this.MGS.LoadOptions();
        }
    }
    
    
    public virtual void  Main()
    {
    }


}
