namespace DrareLio.Player
{
	/// <summary>
	/// IPlayer is enough to do just about anything you need
	/// </summary>
	public interface IPlayer
	{
		int Volume { get; set; }

		bool CompareMode { get; set; }

		DrareLio.Core.MediaInfo MediaInfo { get; }
		PlaybackStats Stats { get; }
		System.Drawing.Size VideoSize { get; }
		double Position { get; }
		bool EOS { get; }
		bool Playing { get; }
		bool Opened { get; }

		System.Drawing.Rectangle RenderRect { get; set; }
		System.Drawing.Color BackColor { get; set; }
		System.Windows.Forms.Control SecondaryPlayer { get; set; }

		/// <summary>
		/// pauseAfterSeek chooses whether playback stays paused once the seek is done.
		/// </summary>
		void Seek(double timeStamp, bool pauseAfterSeek);
		/// <summary>
		/// enhanced chooses whether the filtered or the unfiltered frame is saved.
		/// </summary>
		void Snapshot(string fileName, int width, int height, bool enhanced);
		void Close();
		void Play();
		void Pause();
		void Stop();
		/// <summary>
		/// Writes the original and the enhanced image to separate files.
		/// </summary>
		void RenderImages(string origFileName, string enhFileName);
		void LockFrame(bool locked);
		void StepForward();
	}

	/// <summary>
	/// IPlayerInternal can do internal things like open and destroy the player,
	/// set and get filters, and set the line position for compare mode images
	/// </summary>
	public interface IPlayerInternal
	{
		int LinePosition { get; set; }
		DrareLio.Core.FilterConfig GetFilterConfig(DrareLio.Core.StreamType streamType);
		/// <summary>
		/// needFlush is passed on with the new filters for the given stream type.
		/// </summary>
		void SetFilterConfig(DrareLio.Core.FilterConfig filterConfig, DrareLio.Core.StreamType streamType, bool needFlush);

		void Open(string fileName, string pchainPath);
		void Destroy();
	}
}
