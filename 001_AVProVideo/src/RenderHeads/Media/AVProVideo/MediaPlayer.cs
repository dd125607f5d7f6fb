using UnityEngine;

//-----------------------------------------------------------------------------
namespace RenderHeads.Media.AVProVideo
{
	/// <summary>
	/// How the alpha channel is packed into the video frame
	/// </summary>
	public enum AlphaPacking
	{
		None,
		TopBottom,
		LeftRight,
	};

	/// <summary>
	/// Orientation flags
	/// </summary>
	public enum Orientation
	{
		Landscape,
		LandscapeFlipped,
		Portrait,
		PortraitFlipped,
	};


	/// <summary>
	/// Uses AlphaPacking's TopBottom/LeftRight layouts plus CustomUV; None is the default value.
	/// </summary>
	public enum StereoPacking
	{
		None,
		TopBottom,
		LeftRight,
		CustomUV,
	};
}
