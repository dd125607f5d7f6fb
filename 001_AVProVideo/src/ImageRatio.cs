/*
 * Sizes a UI element once in Awake. FillScreen scales it evenly until its rect covers the screen
 * on both axes. KeepRatioOnWidth sets its height from its Image texture's height-to-width ratio,
 * so the picture keeps its proportions.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageRatio : MonoBehaviour{

    public GameObject mainCanvas;

    public enum State{ 
        FillScreen, 
        KeepRatioOnWidth, 
        KeepRatioOnHeight
    }

    public State state;

    private RectTransform trans;

    public float width;
    public float height;
    public bool dictateWidth;

    void Awake()
    {
        trans = GetComponent<RectTransform>();
        // -1 means no scale has been chosen yet, so Mathf.Max below uses the height scale alone
        // when only the height falls short.
        float s = -1;

        switch (state)
        {
            case State.FillScreen:
                // Example with canvas scale 1, a 1080x1920 screen and a 1000x1800 rect: the width
                // check gives 1.08, the height check gives 1920/1800 ≈ 1.067, and Max keeps 1.08.
                if (GetComponent<RectTransform>().rect.width / mainCanvas.transform.localScale.x < Screen.width)
                {
                    s = Screen.width / GetComponent<RectTransform>().rect.width / mainCanvas.transform.localScale.x;
                    transform.GetComponent<RectTransform>().localScale = new Vector3(s, s, s);
                }

                if (GetComponent<RectTransform>().rect.height / mainCanvas.transform.localScale.x < Screen.height)
                {
                    s = Mathf.Max(s, Screen.height / GetComponent<RectTransform>().rect.height / mainCanvas.transform.localScale.x);
                    transform.GetComponent<RectTransform>().localScale = new Vector3(s, s, s);
                }
                break;

            case State.KeepRatioOnWidth:
                // The 1.0f factors force float division of the int texture sizes, so a 512x256
                // texture gives 0.5.
                s = GetComponent<Image>().mainTexture.height * 1.0f / (GetComponent<Image>().mainTexture.width * 1.0f);
                if (dictateWidth)
                {
                    trans.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, width * Screen.width);
                    trans.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, width * Screen.width * s);
                }
                else
                {
                    // Here the width comes from the anchor span: a span of 0.8 on a 1000 px screen
                    // with ratio 0.5 gives a height of 400.
                    trans.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, (trans.anchorMax.x - trans.anchorMin.x) * Screen.width * s);
                }
                Debug.Log(s + "  " + (trans.anchorMax.x - trans.anchorMin.x));
                break;
        }
    }
}
