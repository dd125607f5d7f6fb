namespace RenderHeads.Media.AVProVideo
{
	/// <summary>
	/// Error codes reported by the media player
	/// </summary>
	public enum ErrorCode
	{
		/// <summary>
		/// None is 0, so a default-initialised ErrorCode reads as no error.
		/// </summary>
		None,
		/// <summary>
		/// Codes are spaced by hundreds, so related failures can share a range.
		/// </summary>
		LoadFailed = 100,
		DecodeFailed = 200,
	}

	/// <summary>
	/// Generic interface for all media player backends
	/// </summary>
	public interface IMediaPlayer
	{
		/// <summary>
		/// Called when the script starts or gets enabled (even if this method is blank, it needs to be implemented)
		/// </summary>
		void OnEnable();
		/// <summary>
		/// Called to update the player
		/// </summary>
		void Update();
		/// <summary>
		/// Finally called at the end of the frame to update the texture
		/// </summary>
		void Render();
	}
}
