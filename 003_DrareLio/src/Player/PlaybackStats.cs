/*
 * Measured frame rate and frame rate percentage, read by the overlay.
 */
namespace DrareLio.Player
{
	public struct PlaybackStats
	{
		public double RealFramerate;
		public double FrameratePercent;
	}
}
