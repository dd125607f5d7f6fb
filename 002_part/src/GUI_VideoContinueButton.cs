/*
 * Resumes a video when this button is released, by calling MGS.continueVideo from OnMouseUp after
 * the optional feedback click and sound. Update follows the first touch over the GUITexture,
 * setting and clearing over and touchBeganHere as it begins, moves and ends. When a touch ends on
 * the button, Update calls OnMouseUp. The empty mouse hooks are never called from Update.
 */
using System;
using UnityEngine;

[Serializable]
public class GUI_VideoContinueButton : MonoBehaviour
{
    public MainGameScript MGS;

    public bool over;

    public bool touchBeganHere;

    public string sName;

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
            {
            }

            // Only a touch that begins on the texture, or later slides onto it, can set over.
            if (touch.phase == TouchPhase.Began && gameObject.guiTexture.HitTest(touch.position))
            {
                over = true;
                touchBeganHere = true;
            }

            // Any touch that ends while over triggers OnMouseUp; unlike the menu buttons,
            // OnMouseUp does not check Data.clickRecognized first.
            if (over && touch.phase == TouchPhase.Ended)
            {
                touchBeganHere = false;
                over = false;
                OnMouseUp();
            }

            if (over)
            {
                if (touch.phase == TouchPhase.Moved && !gameObject.guiTexture.HitTest(touch.position))
                {
                    over = false;
                    touchBeganHere = false;
                }
            }
            else
            {
                if (touch.phase == TouchPhase.Moved && gameObject.guiTexture.HitTest(touch.position))
                    over = true;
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
        // The feedback component is optional; the video continues whether or not it is present.
        if (highlighting)
        {
            highlighting.Click();
            if (highlighting.clickSound) MGS.interpreter.PlaySound(highlighting.clickSound);
        }

        over = false;
        Data.clickRecognized = true;
        // Called last, after over is cleared and the click is marked as used.
        MGS.continueVideo();
    }

    public void Main()
    {
    }
}
