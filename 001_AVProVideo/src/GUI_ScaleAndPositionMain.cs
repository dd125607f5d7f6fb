/*
 * Holds one static safe-frame width fraction shared by all layout components.
 */
using UnityEngine;

public class GUI_ScaleAndPositionMain
{
	public static float widthPercentUsedInSafeFrame;

	public GUI_ScaleAndPositionMain ()
	{
	}

}
