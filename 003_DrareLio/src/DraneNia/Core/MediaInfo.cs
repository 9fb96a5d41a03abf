using System.Drawing;
using System.Runtime.InteropServices;

namespace DraneNia.Core
{
	/// <summary>
	/// Stream information filled by the native library. One layout serves both stream kinds:
	/// the native side fills the fields of the kind named by type.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public class StreamInfo
	{
		public StreamType type;
		public bool valid;
		// video
		public int Width;
		public int Height;
		public double frameRate;
		public float aspectWidth;
		public float aspectHeight;
		// audio
		public int numChannels;
		public int sampleRate;
		public int bitsPerSample;
	}

	[StructLayout(LayoutKind.Sequential)]
	public class VideoStreamInfo : StreamInfo
	{
		public VideoStreamInfo()
		{
			type = StreamType.video;
		}

		public Size Size
		{
			get { return new Size(Width, Height); }
		}
	}

	[StructLayout(LayoutKind.Sequential)]
	public class AudioStreamInfo : StreamInfo
	{
		public AudioStreamInfo()
		{
			type = StreamType.audio;
		}
	}

	/// <summary>
	/// Format, video and audio information about an opened file.
	/// </summary>
	public class MediaInfo
	{
		public FormatInfo Format;
		public VideoStreamInfo Video = new VideoStreamInfo();
		public AudioStreamInfo Audio = new AudioStreamInfo();
	}
}
