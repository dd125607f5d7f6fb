/*
 * Extends the GUITexture sizing and anchoring with a centred safe frame, whose width fraction is
 * the shared static. Sizes and anchors can be measured against that frame or the width left over.
 * Awake reads the texture size and start position, and lays out unless adjustOnlyExplicit is set.
 * Start lays out again unless blocked, and Update repeats when updateSize is set. AdjustGUI runs
 * size, position and bound in that order, then adds a vertical offset that is a fraction of screen
 * height. Setting safeFrameWidth re-runs the layout.
 */
using UnityEngine;

public class GUI_ScaleAndPosition_Advanced : MonoBehaviour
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
			FromRatio,

			/// <summary>
			/// For height, the safe-frame styles behave like the matching full or percent
			/// screen-height styles.
			/// </summary>
			FullSafeFrame,
			PercentSafeFrame,

			FullSafeFrameRemain,
			PercentSafeFrameRemain
		}

		public enum WidthStyle
		{
			PerfectSize,
			FullWidth,
			PercentWidth,
			PixelWidth,
			FromRatio,

			FullSafeFrame,
			PercentSafeFrame,

			FullSafeFrameRemain,
			PercentSafeFrameRemain
		}
		
		public bool forceSize;
		public float width;
		public float height;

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
			LeftSafeFrame,
			Center,
			RightSafeFrame,
			Right
		}

		public enum BoundY
		{
			Top,
			Center,
			Bottom
		}

		/// <summary>
		/// This chooses whether a Percent position offset is a fraction of the screen or of the
		/// safe frame.
		/// </summary>
		public enum PercentUnit
		{
			Screen,
			SafeFrame
		}

		public PositionStyleX positionStyleX;

		public PositionStyleY positionStyleY;
		
		public BoundX boundX = BoundX.Center;
		public BoundY boundY = BoundY.Center;
		public BoundY screenBoundY = BoundY.Bottom;
		public BoundX screenBoundX;

		public PercentUnit xPercentUnit;
		public PercentUnit yPercentUnit;

		public float xValue;
		public float yValue;

		public float startPositionX;
		public float startPositionY;

		/// <summary>
		/// This is a fraction of screen height added to pixelInset.y after anchoring. For example,
		/// 0.1 on a 720-pixel screen adds 72.
		/// </summary>
		public float yOffset;

	}

	public Position position;
	public Size size;

	public float _safeFrameHeight;
	public float _safeFrameWidth;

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
	public bool updateSize;
	/// <summary>
	/// When set, the second layout pass in Start is skipped.
	/// </summary>
	public bool blockResize;

	/// <summary>
	/// When set, neither Awake nor Start lays out. Layout then happens only through AdjustGUI
	/// calls, the safeFrameWidth setter, or Update with updateSize.
	/// </summary>
	public bool adjustOnlyExplicit;

	private void Awake ()
	{
		GetSize();
		position.startPositionX = gameObject.transform.localPosition.x;
		position.startPositionY = gameObject.transform.localPosition.y;

		if (!adjustOnlyExplicit)
			AdjustGUI();
	}

	/// <summary>
	/// This is public so the native size can be re-read after the texture changes. It has no effect
	/// while forceSize is set or no texture is assigned.
	/// </summary>
	public void GetSize ()
	{
		if ( ! size.forceSize)
		{
			if (gameObject.guiTexture.texture != null)
			{
				size.width  = gameObject.guiTexture.texture.width;
				size.height = gameObject.guiTexture.texture.height;
			}
		}
	}

	private void Start ()
	{
		if (!blockResize && !adjustOnlyExplicit)
			AdjustGUI();
	}

	private Rect AdjustHeight (Rect rect)
	{
		switch (size.heightStyle)
		{
			case Size.HeightStyle.PerfectSize:
				rect.height = size.height;
				break;
			case Size.HeightStyle.FullHeight:
			// Full safe-frame heights fall back to the whole screen height.
			case Size.HeightStyle.FullSafeFrame:
			case Size.HeightStyle.FullSafeFrameRemain:
				rect.height = Screen.height;
				break;
			case Size.HeightStyle.PercentHeight:
			case Size.HeightStyle.PercentSafeFrame:
			case Size.HeightStyle.PercentSafeFrameRemain:
				rect.height = size.heightValue * Screen.height;
				break;
			case Size.HeightStyle.PixelHeight:
				rect.height = size.heightValue;
				break;
			case Size.HeightStyle.FromRatio:
				// This reads rect.width, so AdjustSize computes width first for this style. A zero
				// size.width gives infinity or NaN.
				rect.height = rect.width * (size.height / size.width);
				break;
		}

		return rect;
	}

	private Rect AdjustWidth (Rect rect)
	{
		switch (size.widthStyle)
		{
			case Size.WidthStyle.PerfectSize:
				rect.width = size.width;
				break;
			case Size.WidthStyle.FullWidth:
				rect.width = Screen.width;
				break;
			case Size.WidthStyle.PercentWidth:
				rect.width = size.widthValue * Screen.width;
				break;
			case Size.WidthStyle.PixelWidth:
				rect.width = size.widthValue;
				break;
			case Size.WidthStyle.FromRatio:
				rect.width = rect.height * (size.width / size.height);
				break;
			// These examples use width 1920 and safeFrameWidth 0.8. FullSafeFrame gives 1536 and
			// FullSafeFrameRemain gives 384. PercentSafeFrame at 0.5 gives 768, and
			// PercentSafeFrameRemain at 0.5 gives 192.
			case Size.WidthStyle.FullSafeFrame:
				rect.width = Screen.width * safeFrameWidth;
				break;
			case Size.WidthStyle.FullSafeFrameRemain:
				rect.width = Screen.width * ( 1 - safeFrameWidth);
				break;
			case Size.WidthStyle.PercentSafeFrame:
				rect.width = size.widthValue * Screen.width * safeFrameWidth;
				break;
			case Size.WidthStyle.PercentSafeFrameRemain:
				rect.width = size.widthValue * Screen.width * ( 1 - safeFrameWidth);
				break;
		}

		return rect;
	}

	private void Update ()
	{
		if (updateSize)
		{
			AdjustGUI();
		}
	}

	public void AdjustSize ()
	{
		Rect texRect = new Rect(0 , 0 , 0 , 0);

		if (size.heightStyle == Size.HeightStyle.FromRatio && size.widthStyle == Size.WidthStyle.FromRatio)
		{
			// With both styles on FromRatio, they are permanently switched to PerfectSize so the
			// native texture size is used.
			size.heightStyle = Size.HeightStyle.PerfectSize;
			size.widthStyle = Size.WidthStyle.PerfectSize;

			texRect = AdjustHeight(texRect);
			texRect = AdjustWidth(texRect);
		}
		else if (size.heightStyle == Size.HeightStyle.FromRatio)
		{
			texRect = AdjustWidth(texRect);
			texRect = AdjustHeight(texRect);
		}
		else
		{
			texRect = AdjustHeight(texRect);
			texRect = AdjustWidth(texRect);
		}

		gameObject.guiTexture.pixelInset = texRect;
	}

	public void AdjustPosition ()
	{
		Vector3 calculatedPosition = new Vector3(0f , 0f , transform.localPosition.z);

		switch (position.positionStyleX)
		{
			case Position.PositionStyleX.Percent:
				// With the SafeFrame unit, the offset scales by the shared width fraction. For
				// example, xValue 0.5 with 0.8 adds 0.4.
				if (position.xPercentUnit == Position.PercentUnit.Screen)
					calculatedPosition.x = position.startPositionX + position.xValue;
				else
					calculatedPosition.x = position.startPositionX + position.xValue * safeFrameWidth;

				break;
			case Position.PositionStyleX.Pixel:
				calculatedPosition.x = position.startPositionX + position.xValue / Screen.width;
				break;
		}

		switch (position.positionStyleY)
		{
			case Position.PositionStyleY.Percent:
				if (position.yPercentUnit == Position.PercentUnit.Screen)
					calculatedPosition.y = position.startPositionY + position.yValue;
				else
					calculatedPosition.y = position.startPositionY + position.yValue * _safeFrameHeight;
				break;
			case Position.PositionStyleY.Pixel:
				calculatedPosition.y = position.startPositionY  + position.yValue / Screen.height;

				break;
		}

		gameObject.transform.localPosition = calculatedPosition;
	}

	public void AdjustGUI ()
	{
		AdjustSize();
		AdjustPosition();
		AdjustBound();

		// This is applied after AdjustBound because AdjustBound rebuilds pixelInset and would
		// discard an earlier offset.
		Rect offset = gameObject.guiTexture.pixelInset;
		offset.y += Screen.height * position.yOffset;

		gameObject.guiTexture.pixelInset = offset;
	}

	public void AdjustBound ()
	{
		Rect texRect = new Rect( 0f , 0f , 	gameObject.guiTexture.pixelInset.width , gameObject.guiTexture.pixelInset.height);

		switch (position.boundX)
		{
			case Position.BoundX.Center:
				texRect.x = -texRect.width/2;
				break;
			case Position.BoundX.Left:
				texRect.x = 0;
				break;
			// For aligning the texture itself, the safe-frame bounds act like plain Left and
			// Right. Only the screen anchor below treats them differently.
			case Position.BoundX.LeftSafeFrame:
				texRect.x = 0;
				break;
			case Position.BoundX.Right:
				texRect.x = - texRect.width;
				break;
			case Position.BoundX.RightSafeFrame:
				texRect.x = - texRect.width;
				break;
		}

		switch (position.boundY)
		{
			case Position.BoundY.Center:
				texRect.y = -texRect.height/2;
				break;
			case Position.BoundY.Top:
				texRect.y = -texRect.height;
				break;
			case Position.BoundY.Bottom:
				texRect.y = 0;
				break;
		}

		switch (position.screenBoundX)
		{
			case Position.BoundX.Center:
				texRect.x = texRect.x + Screen.width / 2;
				break;
			case Position.BoundX.Left:
				texRect.x = texRect.x;
				break;
			case Position.BoundX.Right:
				texRect.x = texRect.x + Screen.width;
				break;
			case Position.BoundX.LeftSafeFrame:
				// The anchor goes at the left edge of the centred safe frame. For example, 1920
				// with 0.8 gives 192.
				texRect.x = texRect.x + Screen.width * (1 -safeFrameWidth) / 2;
				break;
			case Position.BoundX.RightSafeFrame:
				// The anchor goes at the right edge of the centred safe frame. For example, 1920
				// with 0.8 gives 1728, and a Right-bound 200-wide texture then starts at 1528.
				texRect.x = texRect.x + Screen.width * (1 - (1 - safeFrameWidth) / 2  );
				break;
		}

		switch (position.screenBoundY)
		{
			case Position.BoundY.Center:
				texRect.y = texRect.y + Screen.height / 2;
				break;
			case Position.BoundY.Top:
				texRect.y = texRect.y + Screen.height;
				break;
			case Position.BoundY.Bottom:
				texRect.y = texRect.y;
				break;
		}

		// Only the position is changed, and the size from AdjustSize is kept. The caller AdjustGUI
		// then adds yOffset.
		gameObject.guiTexture.pixelInset = texRect;
	}

}
