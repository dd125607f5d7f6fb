/*
 * Positions a GUIText like GUI_Scale positions a GUITexture, then scales its pixel offset by
 * Data.scaleFactor and its font size by screen height. With factor 2, an offset of (10, -5)
 * becomes (20, -10). A font size of 20 on a 1080-pixel-high screen becomes (int)(20 / 768 * 1080)
 * = 28, rounded down by the cast. A font size of 0 is replaced by the same 20-for-768 ratio, so it
 * also gives 28 at 1080.
 */
using System;
using UnityEngine;

[Serializable]
public class GUI_ScaleText : MonoBehaviour
{
    public GameObject referenceObj;

    public bool refernceToObjInX;

    public bool refernceToObjInY;

    public GUI_ScaleText()
    {
        refernceToObjInX = true;
        refernceToObjInY = true;
    }

    public void Start()
    {
        if (referenceObj != null)
        {
            // Requires a main camera when referenceObj is set. Only the x and y of the viewport
            // point are used.
            Vector3 referenceObjPos = Camera.main.WorldToViewportPoint(referenceObj.transform.position);

            if (refernceToObjInX)
            {
                Vector3 position = gameObject.transform.position;
                position.x = referenceObjPos.x;
                gameObject.transform.position = position;
            }

            if (refernceToObjInY)
            {
                Vector3 position = gameObject.transform.position;
                position.y = referenceObjPos.y;
                gameObject.transform.position = position;
            }
        }

        // rescale pixeloffset
        float value = gameObject.guiText.pixelOffset.x * Data.scaleFactor;
        // pixelOffset is a struct returned by value, so each axis is read, scaled and written back
        // through a copy.
        Vector2 pixelOffset = gameObject.guiText.pixelOffset;
        pixelOffset.x = value;
        gameObject.guiText.pixelOffset = pixelOffset;
        // y-position
        float value1 = gameObject.guiText.pixelOffset.y * Data.scaleFactor;
        Vector2 pixelOffset1 = gameObject.guiText.pixelOffset;
        pixelOffset1.y = value1;
        gameObject.guiText.pixelOffset = pixelOffset1;

        // rescale fontSize
        if (gameObject.guiText.fontSize != 0)
            gameObject.guiText.fontSize = (int)((gameObject.guiText.fontSize / 768f) * Screen.height);
        else
            gameObject.guiText.fontSize = (int)(0.026041666f * Screen.height); // 20 px for 768 height
    }

    public void Main()
    {
    }
}
