/*
 * A file's name, format and duration, as strings or as raw pointers, and the stream kinds.
 */
namespace DraneNia.Core
{
	public struct FormatInfo
	{
		public string name;
		public string format;
		public double duration;
	}

	public struct FormatInfoUnmanaged
	{
		public System.IntPtr name;
		public System.IntPtr format;
		public double duration;
	};

	public enum StreamType
	{
		none,
		video,
		audio,
		data
	};
}
