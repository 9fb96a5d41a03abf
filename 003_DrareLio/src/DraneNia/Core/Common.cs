using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace DraneNia.Core
{
	/// <summary>
	/// Shared parts of the native library: the result check made after each native call, the
	/// processing status of the player events and the quality settings handed to the library.
	/// </summary>
	public static class Common
	{
		/// <summary>
		/// Throws an exception with the library's message when the last native call failed.
		/// </summary>
		public static void CheckResult()
		{
			StringBuilder message = new StringBuilder(256);
			if (ImportedFunctions.dll_GetLastError(message, message.Capacity) != 0)
				throw new Exception(message.ToString());
		}

		/// <summary>
		/// Status passed with the native processing events; an int on the native side.
		/// </summary>
		public enum ProcessingStatus
		{
			OK,
			ERROR,
			CUDAERROR
		}

		/// <summary>
		/// The values are the quality trackbar positions 0 to 2.
		/// </summary>
		public enum videoQuality
		{
			Low,
			Medium,
			High
		}

		public enum videoCompression
		{
			RAW,
			MJPG,
			DIVX,
			XVID
		}

		public enum audioCompression
		{
			PCM,
			MP3
		}

		/// <summary>
		/// Passed by reference to native code, so the field order is the native layout.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct QualitySettings
		{
			public videoQuality quality;
			public videoCompression videoComp;
			public audioCompression audioComp;
			public bool mediaLooksPriority;
			public int captureWidth;
			public int captureHeight;
			/// <summary>
			/// In 100 ns units.
			/// </summary>
			public long captureTimePerFrame;

			public QualitySettings(videoQuality quality)
				: this(quality, videoCompression.RAW, audioCompression.PCM)
			{
			}

			public QualitySettings(videoQuality quality, videoCompression videoComp, audioCompression audioComp)
			{
				this = new QualitySettings();
				this.quality = quality;
				this.videoComp = videoComp;
				this.audioComp = audioComp;
			}
		}

		/// <summary>
		/// Returns true if a compressor for the settings' video and audio compression is installed.
		/// </summary>
		public static bool HasCompressor(QualitySettings settings)
		{
			return ImportedFunctions.dll_HasCompressor(ref settings) != 0;
		}

		/// <summary>
		/// Shows the configuration dialog of the compressor used for the given stream type.
		/// </summary>
		public static void ShowCompressorDialog(IWin32Window owner, StreamType streamType, QualitySettings settings)
		{
			ImportedFunctions.dll_ShowCompressorDialog(owner.Handle, (int)streamType, ref settings);
			CheckResult();
		}

		/// <summary>
		/// The build's version; szDistro names the partner distribution it was made for.
		/// </summary>
		public struct VersionInfo
		{
			public string szDistro;
		}

		/// <summary>
		/// This build is the maker's own, made for no partner: szDistro is empty.
		/// </summary>
		public static VersionInfo GetVersion()
		{
			VersionInfo version = new VersionInfo();
			version.szDistro = "";
			return version;
		}

		internal class ImportedFunctions
		{
			[DllImport("mdspproc.dll", EntryPoint = "wGetLastError")]
			public static extern int dll_GetLastError(StringBuilder message, int size);

			[DllImport("mdspproc.dll", EntryPoint = "wHasCompressor")]
			public static extern int dll_HasCompressor(ref QualitySettings settings);

			[DllImport("mdspproc.dll", EntryPoint = "wShowCompressorDialog")]
			public static extern int dll_ShowCompressorDialog(IntPtr hWnd, int streamType, ref QualitySettings settings);
		}
	}
}
