using UnityEngine;
// Knopf im Spielmenue (PanelInGameLoadSave, PanelOptions): zurueck ins Spiel, das GUI_MenuButton angehalten hat
[System.Serializable]
public class GUI_M_Button: MonoBehaviour
{
    public MainGameScript MGS;
   
    public GUI_M_Button()
    {
    }
    public virtual void  Start()
    {
        this.MGS = Data.MGS;
    }
    
    public virtual void  Update()
    {
            
    }
    
    public virtual void  OnMouseUp()
    {
        if (!Data.clickRecognized && !Data.blockMenuInput && Data.menu)
        {
            Data.clickRecognized = true;
            ((MenuLoadSavePanel)GameObject.Find("PanelInGameLoadSave").GetComponent(typeof(MenuLoadSavePanel))).Hide();
            ((MenuOptionsPanel)GameObject.Find("PanelOptions").GetComponent(typeof(MenuOptionsPanel))).Hide();
            ((MenuOptionsPanel)GameObject.Find("PanelOptionsGUI").GetComponent(typeof(MenuOptionsPanel))).Hide();
            Data.SaveGameProperties();
            Time.timeScale = 1;
            Data.menu = false;
            MGS.TooltipTopAlwaysVisible = true;
            MGS.showTooltip();
            MGS.BlockPlayerInput(false);
            CData.interfaceManager.Show();
            if (Data.closeUpButton != null && Data.closeUpButtonActive)
                Data.closeUpButton.gameObject.SetActive(true);
        }
    }
    
    public virtual void  Main()
    {
    }


}
