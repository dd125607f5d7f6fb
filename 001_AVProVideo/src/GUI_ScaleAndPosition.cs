/*
 * Sizes and anchors a GUITexture in screen pixels. Awake takes the texture's native size unless
 * forceSize is set, records the start position, and runs AdjustGUI. AdjustSize builds pixelInset
 * width and height from the chosen styles. AdjustPosition offsets the transform from its start.
 * AdjustBound then reads that size back and sets pixelInset x and y, aligning a point of the
 * texture to a screen anchor. The order matters: AdjustBound depends on the size AdjustSize wrote.
 */
using UnityEngine;

public class GUI_ScaleAndPosition : MonoBehaviour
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
		
		/// <summary>
		/// When true, the width and height set in the inspector are kept instead of being replaced
		/// by the texture's dimensions in Awake.
		/// </summary>
		public bool forceSize = false;
		public float width = 0;
		public float height = 0;
	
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
			Right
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
	public Size size;

	public bool updateSize;
	
	private void Awake ()
	{
		if ( ! size.forceSize)
		{
			if (gameObject.guiTexture.texture != null)
			{
				size.width  = gameObject.guiTexture.texture.width;
				size.height = gameObject.guiTexture.texture.height;
			}
		}
		
		position.startPositionX = gameObject.transform.localPosition.x;
		position.startPositionY = gameObject.transform.localPosition.y;
		
		AdjustGUI();
	}
	
	private Rect AdjustHeight (Rect rect)
	{
		// FromRatio uses rect.width, so the width must already be computed. For example, a width
		// of 400 with a 256x128 texture gives a height of 200. If size.width is 0, the float
		// division yields infinity or NaN.
		switch (size.heightStyle)
		{
			case Size.HeightStyle.PerfectSize:
				rect.height = size.height;
				break;
			case Size.HeightStyle.FullHeight:
				rect.height = Screen.height;
				break;
			case Size.HeightStyle.PercentHeight:
				rect.height = size.heightValue * Screen.height;
				break;
			case Size.HeightStyle.PixelHeight:
				rect.height = size.heightValue;
				break;
			case Size.HeightStyle.FromRatio:
				print(size.height/size.width);
			
			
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
				// This mirrors the height ratio and needs rect.height set first. For example, a
				// height of 200 with a 256x128 texture gives a width of 400.
				rect.width = rect.height * (size.width / size.height);
				break;
		}

		return rect;
	}
	
	private void Update ()
	{
		if (updateSize)
			AdjustGUI();
	}
	
	public void AdjustSize ()
	{
		Rect texRect = new Rect(0 , 0 , 0 , 0);
		
		// When both styles are FromRatio, neither can be derived from the other. Both are
		// rewritten to PerfectSize permanently, so later calls use the native size.
		if (size.heightStyle == Size.HeightStyle.FromRatio && size.widthStyle == Size.WidthStyle.FromRatio)
		{
			size.heightStyle = Size.HeightStyle.PerfectSize;
			size.widthStyle = Size.WidthStyle.PerfectSize;
			
			texRect = AdjustHeight(texRect);
			texRect = AdjustWidth(texRect);
		}
		else if (size.heightStyle == Size.HeightStyle.FromRatio)
		{
			// Width is computed first because the height ratio reads it.
			texRect = AdjustWidth(texRect);
			texRect = AdjustHeight(texRect);
		}
		else
		{
			texRect = AdjustHeight(texRect);
			texRect = AdjustWidth(texRect);
		}
		
		// x and y are left at 0 here, and AdjustBound overwrites them.
		gameObject.guiTexture.pixelInset = texRect;
	}
	
	public void AdjustPosition ()
	{
		Vector3 calculatedPosition = new Vector3(0f , 0f , transform.localPosition.z);
		
		switch (position.positionStyleX)
		{
			case Position.PositionStyleX.Percent:
				calculatedPosition.x = position.startPositionX + position.xValue;
				break;
			case Position.PositionStyleX.Pixel:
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
		// This takes the width and height AdjustSize just wrote. Only the position part of the
		// rect is rebuilt.
		Rect texRect = new Rect( 0f , 0f , 	gameObject.guiTexture.pixelInset.width , gameObject.guiTexture.pixelInset.height);

		// boundX chooses which point of the texture lands on the anchor. For example, Center on a
		// 200-wide texture gives x = -100.
		switch (position.boundX)
		{
			case Position.BoundX.Center:
				texRect.x = -texRect.width/2;
				break;
			case Position.BoundX.Left:
				texRect.x = 0;
				break;
			case Position.BoundX.Right:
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
		
		// The screen anchor is added on top. Center on a 1280-wide screen adds 640 (integer
		// division), turning -100 into 540.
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
		
		gameObject.guiTexture.pixelInset = texRect;
	}
		
}
