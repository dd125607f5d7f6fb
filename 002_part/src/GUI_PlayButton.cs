/*
 * Resumes a paused game when this button is released: OnMouseUp plays the optional feedback click
 * and sound, calls MGS.DePause and sets Data.clickRecognized. Update uses the same first-touch
 * tracking as the pause button. It keeps over and touchBeganHere in step with hit tests on the
 * GUITexture and calls the hook methods. On touch release it only clears the flags and calls
 * OnMouseExit; the resume runs from OnMouseUp.
 */
using System;
using UnityEngine;

[Serializable]
public class GUI_PlayButton : MonoBehaviour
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
        // MGS is looked up once here. OnMouseUp depends on it for the sound and for DePause.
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

            // Only Input.touches[0] is considered, so a second finger on the button has no effect.
            if (touch.phase == TouchPhase.Began && gameObject.guiTexture.HitTest(touch.position))
            {
                over = true;
                touchBeganHere = true;
                OnMouseEnter();
            }

            // Ending the touch while over resets both flags; OnMouseExit clears over a second
            // time.
            if (over && touch.phase == TouchPhase.Ended)
            {
                touchBeganHere = false;
                over = false;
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
        over = false;
    }

    public void OnMouseUp()
    {
        if (highlighting)
        {
            highlighting.Click();
            if (highlighting.clickSound) MGS.interpreter.PlaySound(highlighting.clickSound);
        }

        // The resume runs on every release, even when no feedback component is present.
        MGS.DePause();

        // Set after resuming, so later handlers that check the flag ignore this same click.
        Data.clickRecognized = true;
    }

    public void Main()
    {
    }
}
