/*
 * Delegate types for video size change and reprocess error events.
 */
namespace DraneNia.Player
{
	public delegate void VideoSizeChangedEventHandler(object sender, VideoSizeChangedEventArgs e);

	public delegate void ReprocessErrorEventHandler(object sender, ReprocessErrorEventArgs e);
}
