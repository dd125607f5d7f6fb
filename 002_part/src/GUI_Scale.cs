/*
 * Places a GUITexture at start-up and scales its pixel inset by Data.scaleFactor. If referenceObj
 * is set, the object takes that object's viewport x and/or y, chosen by the two flags, which both
 * default to true in the constructor. The inset's x, y, height and width are then each multiplied
 * by the factor. For example, inset (-50, -20, 100, 40) with factor 1.5 becomes (-75, -30, 150,
 * 60). The method runs only once, so later changes to the factor are not applied.
 */
using System;
using UnityEngine;

[Serializable]
public class GUI_Scale : MonoBehaviour
{
    public GameObject referenceObj;

    public bool refernceToObjInX;

    public bool refernceToObjInY;

    public GUI_Scale()
    {
        refernceToObjInX = true;
        refernceToObjInY = true;
    }

    public void Start()
    {
        if (referenceObj != null)
        {
            // WorldToViewportPoint gives 0 to 1 screen fractions, which is the space a
            // GUITexture's transform position uses. The z component is discarded.
            Vector3 referenceObjPos = Camera.main.WorldToViewportPoint(referenceObj.transform.position);

            // Each axis is copied separately, so one axis can stay at its scene value while the
            // other follows the reference object.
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

        // enlarge the buttons
        // x-position
        float value = gameObject.guiTexture.pixelInset.x * Data.scaleFactor;
        // pixelInset is a struct returned by value, so each field is changed on a copy and then
        // written back; changing the returned Rect directly would have no effect.
        Rect pixelInset = gameObject.guiTexture.pixelInset;
        pixelInset.x = value;
        gameObject.guiTexture.pixelInset = pixelInset;
        // y-position
        float value1 = gameObject.guiTexture.pixelInset.y * Data.scaleFactor;
        Rect pixelInset1 = gameObject.guiTexture.pixelInset;
        pixelInset1.y = value1;
        gameObject.guiTexture.pixelInset = pixelInset1;
        // height
        float value2 = gameObject.guiTexture.pixelInset.height * Data.scaleFactor;
        Rect pixelInset2 = gameObject.guiTexture.pixelInset;
        pixelInset2.height = value2;
        gameObject.guiTexture.pixelInset = pixelInset2;
        // width
        float value3 = gameObject.guiTexture.pixelInset.width * Data.scaleFactor;
        Rect pixelInset3 = gameObject.guiTexture.pixelInset;
        pixelInset3.width = value3;
        gameObject.guiTexture.pixelInset = pixelInset3;
    }

    public void Main()
    {
    }
}
