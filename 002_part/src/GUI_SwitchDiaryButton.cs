/*
 * Opens the diary page diaryIndex and pauses play when this button is released. Update follows the
 * first touch over the GUITexture and calls OnMouseUp and OnMouseExit when the touch ends on it.
 * OnMouseUp acts only while Data.clickRecognized and Data.blockMenuInput are both false. It then
 * plays the optional feedback and sets Data.menu. It hides the tooltip and the "PanelOptions"
 * panel and shows the "PanelDiary" panel at diaryIndex. It also blocks player input, hides the
 * main interface stage, turns off playMode and nearly stops game time.
 */
using System;
using UnityEngine;

[Serializable]
public class GUI_SwitchDiaryButton : MonoBehaviour
{
    public int slotIndex;

    public string sName;

    public bool over;

    public bool touchBeganHere;

    public MainGameScript MGS;

    public int diaryIndex;

    public GUI_Button_Feedback highlighting;

    public void Start()
    {
        if (gameObject.GetComponent(typeof(GUI_Button_Feedback)))
            highlighting = (GUI_Button_Feedback)gameObject.GetComponent(typeof(GUI_Button_Feedback));

        MGS = (MainGameScript)GameObject.Find("Main").GetComponent(typeof(MainGameScript));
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

            // over is cleared before OnMouseUp, which clears it again itself.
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
        print("Klick");
        // The log call above runs on every release; the work below runs only for an unused click
        // while menu input is allowed.
        if (Data.clickRecognized == false && Data.blockMenuInput == false)
        {
            Data.clickRecognized = true;
            over = false;

            if (highlighting)
            {
                highlighting.Click();
                if (highlighting.clickSound) MGS.interpreter.PlaySound(highlighting.clickSound);
            }

            print("Execute");
            Data.menu = true;

            MGS.TooltipTopAlwaysVisible = false;
            MGS.hideTooltip();

            ((MenuDiaryPanel)GameObject.Find("PanelDiary").GetComponent(typeof(MenuDiaryPanel))).Show(diaryIndex);
            ((MenuOptionsPanel)GameObject.Find("PanelOptions").GetComponent(typeof(MenuOptionsPanel))).Hide();
            // Input is blocked only after the diary is shown and the options panel is hidden.
            MGS.BlockPlayerInput(true);

            CData.interfaceManager.Hide(InterfaceManager.HideStage.Main, true);

            MGS.playMode = false;
            // A scale this small nearly stops scaled time. For example, a 1/60 s frame advances
            // Time.deltaTime by about 1.7e-13 s, so timers based on deltaTime barely move.
            Time.timeScale = 0.00000000001f;
        }
    }

    public void Main()
    {
    }
}
