/*
 * Shows a volume level as a row of segment objects, one per level. Option 0 reads
 * Data.musicStrength, option 1 reads Data.soundStrength, and any other index changes nothing.
 * Start and computePosition run the same switch, so computePosition is the call that refreshes the
 * row after the stored strength changes.
 */
using System;
using UnityEngine;

using UnityScript.Lang;

[System.Serializable]
public class GUI_Bar : MonoBehaviour
{
	public GameObject[] visualization;
	public Vector3 position;
	public int optionIndex;
	public float step;

	public virtual void Start ()
	{
		position = gameObject.transform.localPosition;
		
		switch (optionIndex)
		{
			case 0:
				for (int i = 0; i < visualization.Length; i++)
				{
					// Segments with an index below the strength are shown. Strength 3 with five
					// segments shows 0 to 2 and hides 3 and 4. Strength 0 hides all of them, and
					// any strength at or above Length shows all.
					if (i < Data.musicStrength)
						visualization[i].SetActive(true);
					else
						visualization[i].SetActive(false);
				}
				break;
				
			case 1:
				for (int i = 0; i < visualization.Length; i++)
				{
					if (i < Data.soundStrength)
						visualization[i].SetActive(true);
					else
						visualization[i].SetActive(false);
				}
				break;
		}
	}

	public virtual void Update ()
	{
		// This element does not move anymore
	}

	/// <summary>
	/// Despite the name, nothing is moved; this only refreshes which segments are active.
	/// </summary>
	public virtual void computePosition()
	{
		// Visualisation
		switch (optionIndex)
		{
			case 0:
				for (int i = 0; i < visualization.Length; i++)
				{
					if (i < Data.musicStrength)
						visualization[i].SetActive(true);
					else
						visualization[i].SetActive(false);
				}
				break;
				
			case 1:
				for (int i = 0; i < visualization.Length; i++)
				{
					if (i < Data.soundStrength)
						visualization[i].SetActive(true);
					else
						visualization[i].SetActive(false);
				}
				break;
		}
	}
}
