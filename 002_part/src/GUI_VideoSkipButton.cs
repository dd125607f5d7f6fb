/*
 * Skips the running video when its GUI texture is tapped. Update tracks the first touch: a touch
 * that begins on the button or moves onto it marks it as over, moving off clears that, and lifting
 * while over calls OnMouseUp. OnMouseUp plays the click feedback, then resets the panel text,
 * stops the video, resets the interpreter and hides the video pause menu. Start looks up "Main"
 * and "PanelInventory" by name, so both objects must exist in the scene.
 */
using System;
using UnityEngine;

[System.Serializable]
public class GUI_VideoSkipButton : MonoBehaviour
{
    public MainGameScript MGS;
    public Interpreter interpreter;

    public bool over = false;
    public bool touchBeganHere = false;

    public string sName;
    public GUI_Button_Feedback highlighting;

    public virtual void Start()
    {
        if (gameObject.GetComponent(typeof(GUI_Button_Feedback)))
            highlighting = (GUI_Button_Feedback)gameObject.GetComponent(typeof(GUI_Button_Feedback));

        MGS = (MainGameScript)GameObject.Find("Main").GetComponent(typeof(MainGameScript));
        interpreter = (Interpreter)GameObject.Find("PanelInventory").GetComponent(typeof(Interpreter));
    }

    public virtual void Update()
    {
        // Hit checks
        if (Input.touchCount > 0)
        {
            // Only the first touch counts; other fingers are ignored.
            Touch touch = Input.touches[0];

            // Was clicked and Touch is over?
            if (touch.phase == TouchPhase.Began && gameObject.guiTexture.HitTest(touch.position))
            {
                over = true;
                touchBeganHere = true;
            }

            // Ended anywhere and Touch is over button
            if (over && touch.phase == TouchPhase.Ended)
            {
                touchBeganHere = false;
                over = false;
                OnMouseUp();
            }

            if (over) // If Touch is already over off button
            {
                // Check if moved off the button
                if (touch.phase == TouchPhase.Moved && !gameObject.guiTexture.HitTest(touch.position))
                {
                    over = false;
                    touchBeganHere = false;
                }
            }
            else // If Touch is not already over button
            {
                // Check of moved on button
                if (touch.phase == TouchPhase.Moved && gameObject.guiTexture.HitTest(touch.position))
                {
                    over = true;
                }
            }
        }
    }

    public virtual void OnMouseOver()
    {

    }

    public virtual void OnMouseEnter()
    {

    }

    public virtual void OnMouseDown()
    {

    }

    public virtual void OnMouseExit()
    {

    }

    public virtual void OnMouseUp()
    {
        if (highlighting)
        {
            highlighting.Click();
            if (highlighting.clickSound)
                MGS.interpreter.PlaySound(highlighting.clickSound);
        }

        // Clears over in case this was called from a mouse click rather than from Update's touch
        // handling.
        over = false;
        MGS.ResetPanelText();
        MGS.StopVideo();
        interpreter.ResetInterpreterWork();
        MGS.videoPauseMenu.SetActive(false);
    }
}
