/*
 * Scrolls the inventory while the pointer is held on this button, repeating every delayTime
 * seconds. Start reduces the object name to an index in Data.aObj when a matching row exists, and
 * caches MGS, the "PanelInventory" Inventory and optional feedback. Update counts the timer down
 * and sets scrollFree once it expires. OnMouseOver spends scrollFree on one Scroll or ScrollPage
 * by ScrollValue and restarts the timer. OnMouseDown clears the wait so a new press scrolls at
 * once.
 */
using System;
using UnityEngine;

[Serializable]
public class GUI_ScrollButton_Functions : MonoBehaviour
{
    public string sName;

    public bool over;

    public bool touchBeganHere;

    public int ScrollValue;

    public float timer;

    public float delayTime = 0.5f;

    public bool scrollFree;

    public MainGameScript MGS;

    public Inventory inventory;

    public GUI_Button_Feedback highlighting;

    public bool pageScroll;

    public void Start()
    {
        touchBeganHere = false;
        // A leading "!" is removed from the object name before the lookup.
        if (name.Substring(0, 1) == "!")
            sName = name.Substring(1);
        else
            sName = name;

        // The total element count divided by 16 gives the number of rows, assuming 16 columns per
        // row. Column 1 holds the name; on a match, sName becomes the row index as text.
        for (int i = 0; i < UnityScript.Lang.Extensions.get_length(Data.aObj) / 16; i = i + 1)
            if (Data.aObj[i, 1] == sName)
                sName = i.ToString();


        MGS = (MainGameScript)GameObject.Find("Main").GetComponent(typeof(MainGameScript));
        inventory = (Inventory)(GameObject.Find("PanelInventory").GetComponent(typeof(Inventory)));

        if (gameObject.GetComponent(typeof(GUI_Button_Feedback)))
            highlighting = (GUI_Button_Feedback)gameObject.GetComponent(typeof(GUI_Button_Feedback));
    }

    public void Update()
    {
        // The value -1 marks idle. Example: after a scroll, timer is 0.5; frames subtract
        // deltaTime until it reaches 0 or below. The next frame sets it to -1 and allows the next
        // scroll. The initial 0 also becomes -1 on the first frame.
        if (timer > 0)
            timer = timer - Time.deltaTime;
        else if (timer > -1)
        {
            timer = -1;
            scrollFree = true;
        }
    }

    public void OnMouseOver()
    {
        // Holding the button counts as any touch or a held left mouse button; pageScroll chooses
        // between a step scroll and a page scroll.
        if (scrollFree == true)
            if (Input.touchCount > 0 || Input.GetMouseButton(0))
            {
                scrollFree = false;
                timer = delayTime;
                if (pageScroll == false) inventory.Scroll(ScrollValue);
                else inventory.ScrollPage(ScrollValue);
            }
    }

    public void OnMouseEnter()
    {
    }

    public void OnMouseDown()
    {
        // Resetting here lets a fresh press scroll on the next OnMouseOver instead of waiting out
        // the remaining delay.
        timer = -1;
        scrollFree = true;
    }

    public void OnMouseExit()
    {
    }

    public void OnMouseUp()
    {
    }

    public void Init()
    {
        if (highlighting) highlighting.Click();
    }

    public void Main()
    {
    }
}
