/*
 * Scrolls the load/save list when this button is released. Update follows the first touch over the
 * GUITexture with the over and touchBeganHere flags. When a touch ends on the button, Update calls
 * OnMouseUp, which acts only if no other handler has set Data.clickRecognized. It then sets the
 * flag and calls loadSavePanel.Scroll with direction. loadSavePanel is either set in the Inspector
 * or supplied through setPanel.
 */
using System;
using UnityEngine;

[Serializable]
public class GUI_Scroll_Load_Button : MonoBehaviour
{
    public string sName;

    public bool over;

    public bool touchBeganHere;

    public int direction;

    public MenuLoadSavePanel loadSavePanel;

    public void Start()
    {
    }

    public void Update()
    {
        if (Input.touchCount > 0)
        {
            Touch touch = Input.touches[0];
            if (over)
                OnMouseOver();

            if (touch.phase == TouchPhase.Began && gameObject.guiTexture.HitTest(touch.position))
            {
                over = true;
                touchBeganHere = true;
                OnMouseEnter();
            }

            // over is cleared before OnMouseUp, which does not check it, so the scroll still runs.
            if (over && touch.phase == TouchPhase.Ended)
            {
                touchBeganHere = false;
                over = false;
                OnMouseUp();
                OnMouseExit();
            }

            if (over)
            {
                if (touch.phase == TouchPhase.Moved && !gameObject.guiTexture.HitTest(touch.position))
                {
                    over = false;
                    touchBeganHere = false;
                    OnMouseExit();
                }
            }
            else
            {
                // A touch that slides onto the button counts as over, so lifting it there also
                // scrolls.
                if (touch.phase == TouchPhase.Moved && gameObject.guiTexture.HitTest(touch.position))
                {
                    over = true;
                    OnMouseOver();
                }
            }

        }
    }

    public void OnMouseOver()
    {
    }

    public void OnMouseEnter()
    {
    }

    public void OnMouseDown()
    {
    }

    public void OnMouseExit()
    {
    }

    public void OnMouseUp()
    {
        // The first handler to see a click takes it, so one release never scrolls twice.
        if (Data.clickRecognized == false)
        {
            Data.clickRecognized = true;
            loadSavePanel.Scroll(direction);
        }
    }

    public void setPanel(GameObject panel)
    {
        // The given panel must carry MenuLoadSavePanel; otherwise loadSavePanel becomes null and
        // the next release cannot scroll.
        loadSavePanel = (MenuLoadSavePanel)panel.GetComponent(typeof(MenuLoadSavePanel));
    }

    public void Main()
    {
    }
}
