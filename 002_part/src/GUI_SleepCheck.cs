/*
 * Checkbox for one option, chosen by optionIndex. Option 0 is anti-aliasing, option 3 is
 * subtitles, and options 1 and 2 only toggle the tick symbol. Start reads the current setting into
 * check and shows or hides checkSymbol to match. Update follows the first touch over the
 * GUITexture and calls OnMouseUp when a touch ends on the box. OnMouseUp flips check and the
 * symbol, applies the new state and sets Data.clickRecognized so the click is used once.
 */
using System;
using UnityEngine;

[Serializable]
public class GUI_SleepCheck : MonoBehaviour
{
    public int optionIndex;

    public bool over;

    public bool touchBeganHere;

    public bool check;

    public GameObject checkSymbol;

    public void Start()
    {
        // Option 3 mirrors Data.subtitles. Option 0 is true when any anti-aliasing is on, for
        // example 4 gives true. Every other index starts unchecked.
        check = optionIndex == 3 ? Data.subtitles : optionIndex == 0 && QualitySettings.antiAliasing > 0;
        checkSymbol.SetActive(check);
    }

    public void Update()
    {
        if (Input.touchCount > 0)
        {
            Touch touch = Input.touches[0];

            if (over)
            {
            }

            if (touch.phase == TouchPhase.Began && gameObject.guiTexture.HitTest(touch.position))
            {
                over = true;
                touchBeganHere = true;
            }

            // over is cleared before OnMouseUp, which does not check it, so the toggle still runs.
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
                }
            }
            else
            {
                if (touch.phase == TouchPhase.Moved && gameObject.guiTexture.HitTest(touch.position))
                {
                    over = true;
                }
            }
        }
    }

    public void OnMouseUp()
    {
        // If another handler has already used this click, nothing changes, not even the tick.
        if (Data.clickRecognized) return;
        Data.clickRecognized = true;
        if (check)
        {
            check = false;
            checkSymbol.SetActive(false);
            // Unchecking sets anti-aliasing to 0 or subtitles off; for indexes 1 and 2 only the
            // symbol changes.
            switch (optionIndex)
            {
                case 0:
                    QualitySettings.antiAliasing = 0;
                    break;
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    Data.subtitles = false;
                    break;

            }
        }
        else
        {
            check = true;
            checkSymbol.SetActive(true);
            switch (optionIndex)
            {
                // Checking always sets 2 samples, so an earlier setting such as 4 returns as 2
                // after two toggles.
                case 0:
                    QualitySettings.antiAliasing = 2;
                    break;
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    Data.subtitles = true;
                    break;

            }
        }
    }

    public void Main()
    {
    }
}
