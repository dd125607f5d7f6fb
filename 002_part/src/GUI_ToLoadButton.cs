/*
 * Opens the in-game load/save panel when this button is released, or shows a notice when the
 * chosen language is not ready. Update follows the first touch over the GUITexture and calls
 * OnMouseUp and OnMouseExit when the touch ends on it. OnMouseUp acts only while
 * Data.clickRecognized and Data.blockMenuInput are both false. It plays the optional feedback and
 * sets the flag, then checks LocalizationManager.chosenNotReadyLanguage. When that is false, it
 * shows "PanelInGameLoadSave" and hides both options panels. When it is true, it activates
 * requester and blackPlane instead.
 */
using System;
using UnityEngine;

[Serializable]
public class GUI_ToLoadButton : MonoBehaviour
{
    public int slotIndex;

    public string sName;

    public bool over;

    public bool touchBeganHere;

    public GameObject requester;

    public GameObject blackPlane;

    public MainGameScript MGS;

    public GUI_Button_Feedback highlighting;

    public void Start()
    {
        MGS = (MainGameScript)GameObject.Find("Main").GetComponent(typeof(MainGameScript));

        if (gameObject.GetComponent(typeof(GUI_Button_Feedback)))
            highlighting = (GUI_Button_Feedback)gameObject.GetComponent(typeof(GUI_Button_Feedback));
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

            // over is cleared before OnMouseUp, which does not check it, so the panel still opens.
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
        // Both global flags are checked first, so a release during blocked menu input, or after
        // another handler has used the click, does nothing.
        if (Data.clickRecognized == false && Data.blockMenuInput == false)
        {
            if (highlighting)
            {
                highlighting.Click();
                if (highlighting.clickSound) MGS.interpreter.PlaySound(highlighting.clickSound);
            }

            // The click is marked as used on both branches, including when only the notice is
            // shown.
            Data.clickRecognized = true;
            // GameObject.Find returns only active objects, so "PanelInGameLoadSave",
            // "PanelOptions" and "PanelOptionsGUI" must all be active here.
            if (LocalizationManager.chosenNotReadyLanguage == false)
            {
                ((MenuLoadSavePanel)GameObject.Find("PanelInGameLoadSave").GetComponent(typeof(MenuLoadSavePanel))).Show();
                ((MenuOptionsPanel)GameObject.Find("PanelOptions").GetComponent(typeof(MenuOptionsPanel))).Hide();
                ((MenuOptionsPanel)GameObject.Find("PanelOptionsGUI").GetComponent(typeof(MenuOptionsPanel))).Hide();
            }
            else
            {
                // Logs a message, then shows requester with blackPlane behind it; both fields must
                // be assigned in the Inspector.
                print("Eine nicht heruntergeladene Sprache wurde gewählt. Laden sie sie herunter oder wählen sie ein andere.");
                requester.SetActive(true);
                blackPlane.SetActive(true);
            }
        }
    }

    public void Main()
    {

    }

}
