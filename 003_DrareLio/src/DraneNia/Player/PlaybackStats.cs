namespace DraneNia.Player
{
	/// <summary>
	/// FrameratePercent is capped at 100 by the wrapper. inProcessing is set while the native
	/// player reprocesses.
	/// </summary>
	public struct PlaybackStats
	{
		public double RealFramerate;
		public double StreamFramerate;
		public double FrameratePercent;
		public bool inProcessing;
	}
}
