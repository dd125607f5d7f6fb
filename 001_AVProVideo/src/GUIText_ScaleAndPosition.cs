/*
 * Sizes and places a legacy GUIText element on screen. Awake records the starting local position,
 * then AdjustGUI runs three steps in order. AdjustSize sets the font size from a fraction of
 * screen height. AdjustPosition offsets the transform from that start. AdjustBound sets a pixel
 * offset to a chosen screen anchor. Update repeats this every frame when updateSize is set. The
 * safe-frame width is a static shared with the other layout components.
 */
using UnityEngine;

public class GUIText_ScaleAndPosition : MonoBehaviour
{
	[System.Serializable]
	public class Size
	{
		public enum HeightStyle
		{
			PerfectSize,
			FullHeight,
			PercentHeight,
			PixelHeight,
			FromRatio
		}

		public enum WidthStyle
		{
			PerfectSize,
			FullWidth,
			PercentWidth,
			PixelWidth,
			FromRatio
		}
		
		private float ratio;

		public  HeightStyle heightStyle;
		public WidthStyle widthStyle;

		public float heightValue;
		public float widthValue;
	}

	[System.Serializable]
	public class Position
	{
		public enum PositionStyleX
		{
			Percent,
			Pixel
		}

		public enum PositionStyleY
		{
			Percent,
			Pixel
		}
		
		public enum BoundX
		{
			Left,
			Center,
			Right,
			
			LeftSafeFrame,
			RightSafeFrame
		}

		public enum BoundY
		{
			Top,
			Center,
			Bottom
		}

		public PositionStyleX positionStyleX;


		public PositionStyleY positionStyleY;
		
		public BoundX boundX = BoundX.Center;
		public BoundY boundY = BoundY.Center;
		public BoundY screenBoundY = BoundY.Bottom;
		public BoundX screenBoundX;
		    
		public float xValue;
		public float yValue;

		public float startPositionX;
		public float startPositionY;

	}

	public Position position;
		
	public float _safeFrameHeight;
	public float _safeFrameWidth;
	
	/// <summary>
	/// Reads and writes the static GUI_ScaleAndPositionMain.widthPercentUsedInSafeFrame, so every
	/// component sees the same value. The setter re-runs AdjustGUI only on this instance.
	/// </summary>
	public float safeFrameWidth
	{
		get
		{
			return GUI_ScaleAndPositionMain.widthPercentUsedInSafeFrame;
		}
		set
		{
			GUI_ScaleAndPositionMain.widthPercentUsedInSafeFrame = value;
			
			AdjustGUI();
		}
	}

	public Size size;

	public bool updateSize;
	
	private void Awake ()
	{
		// The start position is captured once, and AdjustPosition always adds offsets to it, so
		// repeated AdjustGUI calls do not accumulate.
		position.startPositionX = gameObject.transform.localPosition.x;
		position.startPositionY = gameObject.transform.localPosition.y;
		
		AdjustGUI();
	}

	private Rect AdjustHeight (Rect rect)
	{
		return rect;
	}
	
	private Rect AdjustWidth (Rect rect)
	{
		return rect;
	}

	private void Update ()
	{
		if (updateSize)
			AdjustGUI();
	}

	public void AdjustSize ()
	{
		// The font size is heightValue times screen height, rounded. For example, 0.05 on a
		// 720-pixel screen gives 36.
		gameObject.guiText.fontSize  = (int) Mathf.Round(size.heightValue * Screen.height);
	}

	public void AdjustPosition ()
	{
		// Only z is kept from the current position. x and y are rebuilt from the start values each
		// call.
		Vector3 calculatedPosition = new Vector3(0f , 0f , transform.localPosition.z);

		switch (position.positionStyleX)
		{
			case Position.PositionStyleX.Percent:
				calculatedPosition.x = position.startPositionX + position.xValue;
				break;
			case Position.PositionStyleX.Pixel:
				// Pixel offsets are divided by the screen width to become a screen fraction. For
				// example, 64 pixels on a 1280-wide screen adds 0.05.
				calculatedPosition.x = position.startPositionX + position.xValue / Screen.width;
				break;
		}

		switch (position.positionStyleY)
		{
			case Position.PositionStyleY.Percent:
				calculatedPosition.y = position.startPositionY  + position.yValue;
				break;
			case Position.PositionStyleY.Pixel:
				calculatedPosition.y = position.startPositionY + position.yValue / Screen.height;
				
				break;
		}

		gameObject.transform.localPosition = calculatedPosition;
	}
	
	public void AdjustGUI ()
	{
		AdjustSize();
		AdjustPosition();
		AdjustBound();
	}
	
	public void AdjustBound ()
	{
		Vector2 boundPosition = new Vector2(0f , 0f);
		Rect texRect = gameObject.guiText.GetScreenRect();

		switch (position.screenBoundX)
		{
			case Position.BoundX.Center:
				// Screen.width / 2 is integer division, so an odd width such as 1281 gives 640.
				boundPosition.x = boundPosition.x + Screen.width / 2;
				break;
			case Position.BoundX.Left:
				boundPosition.x = boundPosition.x;
				break;
			case Position.BoundX.Right:
				boundPosition.x = boundPosition.x + Screen.width;
				break;
			case Position.BoundX.LeftSafeFrame: 
				// The anchor sits at the left edge of a centred safe frame. For example, width
				// 1920 with safeFrameWidth 0.8 gives 1920 * 0.2 / 2 = 192.
				boundPosition.x = boundPosition.x + Screen.width * (1 -safeFrameWidth) / 2;
				break;
			case Position.BoundX.RightSafeFrame: 
				// This is the right edge of the same centred frame. With 1920 and 0.8 it gives
				// 1920 * 0.9 = 1728.
				boundPosition.x = boundPosition.x + Screen.width * (1 - (1 - safeFrameWidth) / 2  );
				break;
		}
		
		switch (position.screenBoundY)
		{
			case Position.BoundY.Center:
				boundPosition.y = boundPosition.y + Screen.height / 2;
				break;
			case Position.BoundY.Top:
				boundPosition.y = boundPosition.y + Screen.height;
				break;
			case Position.BoundY.Bottom:
				boundPosition.y = boundPosition.y;
				break;
		}
		// The anchor is applied as pixelOffset, on top of the transform position set by
		// AdjustPosition.
		gameObject.guiText.pixelOffset = boundPosition;
	}
}
