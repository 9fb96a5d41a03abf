// Stand-in for the MediaInfoLib wrapper of MediaArea's MediaInfo library, which is not part of this
// source. Only the members PlayerWrapper.ReadMediaInfoExt calls; the library is not at hand, so
// Open opens nothing (returns 0) and the player keeps the frame rate its engine reports.
namespace MediaInfoLib
{
	public enum StreamKind
	{
		Video
	}

	public class MediaInfo
	{
		/// <summary>
		/// Returns 1 when the file was opened, 0 when not.
		/// </summary>
		public int Open(string fileName)
		{
			return 0;
		}

		public string Get(StreamKind streamKind, int streamNumber, string parameter)
		{
			return "";
		}

		public void Close()
		{
		}
	}
}
