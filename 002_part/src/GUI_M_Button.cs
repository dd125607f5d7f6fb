using UnityEngine;
[System.Serializable]
public class GUI_M_Button: MonoBehaviour
{
   
    public GUI_M_Button()
    {
    }
    public virtual void  Start()
    {
    }
    
    public virtual void  Update()
    {
            
    }
    
    public virtual void  Main()
    {
    }


}
