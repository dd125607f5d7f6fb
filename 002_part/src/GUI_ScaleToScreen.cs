/*
 * Sizes a GUITexture's pixel inset as a fraction of the screen at start-up. For example,
 * heightFactor 0.1 on a 1080-pixel-high screen gives a height of 108 pixels. Both factors default
 * to 0, which would give the texture zero size unless they are set in the Inspector.
 */
using System;
using UnityEngine;

[Serializable]
public class GUI_ScaleToScreen : MonoBehaviour
{
    public float heightFactor;
    public float widthFactor;

    public void Start()
    {
            // The inset's x and y are not changed, so the texture grows from its existing anchor.
            float value = Screen.height * heightFactor;
            Rect pixelInset = gameObject.guiTexture.pixelInset;
            pixelInset.height = value;
            gameObject.guiTexture.pixelInset = pixelInset;

            float value1 = Screen.width * widthFactor;
            Rect pixelInset1 = gameObject.guiTexture.pixelInset;
            pixelInset1.width = value1;
            gameObject.guiTexture.pixelInset = pixelInset1;
    }

    public void Main()
    {
    }
}
