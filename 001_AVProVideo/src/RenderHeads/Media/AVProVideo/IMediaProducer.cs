using UnityEngine;

namespace RenderHeads.Media.AVProVideo
{
	/// <summary>
	/// Interface for all media backends that produce textures
	/// </summary>
	public interface IMediaProducer
	{
		int GetTextureCount();

		/// <summary>
		/// Index defaults to 0, so callers wanting one texture can omit it.
		/// </summary>
		Texture GetTexture(int index = 0);

		int GetTextureFrameCount();

		long GetTextureTimeStamp();

		bool RequiresVerticalFlip();
	}
}
