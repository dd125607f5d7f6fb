using UnityEngine;
[System.Serializable]
public class GUI_M_Button: MonoBehaviour
{
    // Der Optionen-Knopf des Hauptmenüs: zeigt PanelMOptions, GUI_M_BackButton schließt es wieder
    public  MainGameScript MGS;
    public GameObject buttons;
    public GameObject backButton;
    public GUI_Button_Feedback highlighting;
   
    public GUI_M_Button()
    {
    }
    public virtual void  Start()
    {
        this.MGS = ((MainGameScript)(((GameObject)GameObject.Find("Main")).GetComponent(typeof(MainGameScript))));
        this.highlighting = ((GUI_Button_Feedback)(((GameObject)(this).gameObject).GetComponent(typeof(GUI_Button_Feedback))));
    }
    
    public virtual void  OnMouseUp()
    {
        if (!Data.clickRecognized && !Data.blockMenuInput)
        {
            if ((this.highlighting))
            {
                this.highlighting.Click();
                if ((this.highlighting.clickSound))
                    this.MGS.interpreter.PlaySound(this.highlighting.clickSound);
            }
            Data.clickRecognized = true;
            ((MenuOptionsPanel)((GameObject)GameObject.Find("PanelMOptions")).GetComponent(typeof(MenuOptionsPanel))).Show();
            this.buttons.SetActive(false);
            this.backButton.SetActive(true);
        }
    }
    
    public virtual void  Update()
    {
            
    }
    
    public virtual void  Main()
    {
    }


}
