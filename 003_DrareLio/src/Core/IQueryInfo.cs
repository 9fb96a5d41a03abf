/*
 * Shared media description types: source kinds, container format details in managed and pointer
 * form, and stream kinds.
 */
namespace DrareLio.Core
{
	public enum StreamSourceType
	{
		FFMpeg = 0,
		DirectShow = 1,
		WMV = 2
	}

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
