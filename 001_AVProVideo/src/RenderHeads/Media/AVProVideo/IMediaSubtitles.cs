namespace RenderHeads.Media.AVProVideo
{
	/// <summary>
	/// Interface for media players that can decode and render text subtitles
	/// </summary>
	public interface IMediaSubtitles
	{
		/// <summary>
		/// Load an SRT subtitle file
		/// </summary>
		bool LoadSubtitlesSRT(string data);

		/// <summary>
		/// Return the index of the current subtitle
		/// </summary>
		int GetSubtitleIndex();

		/// <summary>
		/// Return the current subtitle text
		/// </summary>
		string GetSubtitleText();
	}
}
