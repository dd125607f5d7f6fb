/*
 * Opens the save requester for the slot that owns this button. Update tracks the first touch
 * against the GUITexture, and OnMouseOver and OnMouseExit set and clear the over flag for mouse
 * input. OnMouseUp acts only while over is true and while Data.blockMenuInput and
 * Data.clickRecognized are both false. It plays the optional feedback, hides the save-location
 * requester and any "Btn_ChooseSaveSlot" object, then activates requester. Finally it passes the
 * slot number from the parent's SaveSlotFunctions to SaveRequest.Request.
 */
using System;
using UnityEngine;

[Serializable]
public class GUI_SaveButton : MonoBehaviour
{
    public int slotIndex;

    public string sName;

    public bool over;

    public bool touchBeganHere;

    public GameObject requester;

    public GameObject saveLocationRequester;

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

            // OnMouseUp is called before over is cleared, because OnMouseUp does nothing while
            // over is false; swapping these two lines would stop touch saves.
            if (over && touch.phase == TouchPhase.Ended)
            {
                touchBeganHere = false;
                OnMouseUp();
                over = false;
                OnMouseExit();
            }

            if (over)
            {
                // Dragging off the button clears over, so lifting the finger outside does not
                // save; touchBeganHere stays set in this case.
                if (touch.phase == TouchPhase.Moved && !gameObject.guiTexture.HitTest(touch.position))
                {
                    over = false;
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

    /// <summary>
    /// With a mouse, hovering keeps over true, which is what lets OnMouseUp pass its first check.
    /// </summary>
    public void OnMouseOver()
    {
        over = true;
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
        if (over)
        {
            // Unlike the other buttons, this handler reads Data.clickRecognized but never sets it.
            if (Data.blockMenuInput == false && Data.clickRecognized == false)
            {
                if (highlighting)
                {
                    highlighting.Click();
                    if (highlighting.clickSound) MGS.interpreter.PlaySound(highlighting.clickSound);
                }

                // saveLocationRequester must be assigned, because its activeSelf is read without a
                // null check.
                if (saveLocationRequester.activeSelf == true)
                    saveLocationRequester.SetActive(false);

                // GameObject.Find returns only active objects, so the null check covers a
                // choose-slot button that is already hidden or absent.
                GameObject chooseSlotButton = GameObject.Find("Btn_ChooseSaveSlot");
                if(chooseSlotButton != null)
                    chooseSlotButton.SetActive(false);

                // The requester is activated before Request is called on its SaveRequest. The
                // button's parent must carry SaveSlotFunctions, which supplies the slot; the
                // second argument is passed as 1.
                requester.SetActive(true);
                ((SaveRequest)requester.GetComponent(typeof(SaveRequest))).Request(((SaveSlotFunctions)gameObject.transform.parent.gameObject.GetComponent(typeof(SaveSlotFunctions))).slot, 1);
            }

        }
    }

    public void Main()
    {
    }
}
