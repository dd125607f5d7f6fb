/*
 * Slides a mask sideways to show a volume level. The further the stored strength is below 5, the
 * further left the mask sits, step units per missing level. Option 0 reads Data.musicStrength and
 * option 1 Data.soundStrength. Start keeps the starting local position so computePosition can
 * recompute from it after a change.
 */
using System;
using UnityEngine;

using UnityScript.Lang;

[System.Serializable]
public class GUI_BarMask : MonoBehaviour
{
	public Vector3 position;
	public int optionIndex;
	public float step;

	public virtual void Start ()
	{
		position = gameObject.transform.localPosition;

		switch (optionIndex)
		{
			case 0: // Música
				// Example: with step 10 and musicStrength 2, the mask moves (5-2)*10 = 30 units
				// left; strength 5 leaves it where it is.
				gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x-(5-Data.musicStrength)*step, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
				break;

			case 1: // Som
				gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x-(5-Data.soundStrength)*step, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
				break;
		}
	}

	public virtual void Update ()
	{
		// This element does not move anymore
	}

	public virtual void computePosition()
	{
		// Visualisation
		switch (optionIndex)
		{
			case 0: // Música
				// Measured from the x saved in Start, not the current x, so repeated calls set the
				// offset again instead of adding to it.
				gameObject.transform.localPosition = new Vector3(position.x-(5-Data.musicStrength)*step, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
				break;

			case 1: // Som
				gameObject.transform.localPosition = new Vector3(position.x-(5-Data.soundStrength)*step, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
				break;
		}
	}
}
