/*
 * Acts only when neither Data.clickRecognized nor Data.blockMenuInput is set, and marks the click
 * as recognized. Outside the menu scene it hides the three in-game panels, saves, resumes play and
 * reshows the close-up button if one is stored and flagged active, then returns. In the menu scene
 * it shows the options panel and swaps the button group for backButton.
 */
using UnityEngine;
[System.Serializable]
public class GUI_M_Button: MonoBehaviour
{
    // Menü-Knopf: im Hauptmenü zeigt er PanelMOptions (GUI_M_BackButton schließt es wieder),
    // im Spielmenü (PanelInGameLoadSave, PanelOptions) geht es zurück ins Spiel, das GUI_MenuButton angehalten hat
    public  MainGameScript MGS;
    public GameObject buttons;
    public GameObject backButton;
    public GUI_Button_Feedback highlighting;
   
    public GUI_M_Button()
    {
    }
    public virtual void  Start()
    {
        this.MGS = ((MainGameScript)(GameObject.Find("Main").GetComponent(typeof(MainGameScript))));
        // Taken without a presence check; if absent, highlighting stays null and OnMouseUp skips
        // feedback.
        this.highlighting = ((GUI_Button_Feedback)(this.gameObject.GetComponent(typeof(GUI_Button_Feedback))));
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
            if (Data.currentSceneIndex != Data.menuScene)
            {
                ((MenuLoadSavePanel)GameObject.Find("PanelInGameLoadSave").GetComponent(typeof(MenuLoadSavePanel))).Hide();
                ((MenuOptionsPanel)GameObject.Find("PanelOptions").GetComponent(typeof(MenuOptionsPanel))).Hide();
                ((MenuOptionsPanel)GameObject.Find("PanelOptionsGUI").GetComponent(typeof(MenuOptionsPanel))).Hide();
                Data.SaveGameProperties();
                MGS.ResumePlay();
                if (Data.closeUpButton != null && Data.closeUpButtonActive)
                    Data.closeUpButton.gameObject.SetActive(true);
                return;
            }
            ((MenuOptionsPanel)GameObject.Find("PanelMOptions").GetComponent(typeof(MenuOptionsPanel))).Show();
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
