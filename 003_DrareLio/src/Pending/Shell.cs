// Placeholder until the shell issue (branch shell) joins: only what FixPlayer.RecordingFolder
// calls, over .NET's own folder lookup. Delete this file and its Compile line when
// DrareLio.Shell.API and DrareLio.Shell.Types join.
using System;
using System.Text;

namespace DrareLio.Shell.Types
{
	public enum CSIDL
	{
		MYVIDEO = 0x000e
	}
}

namespace DrareLio.Shell
{
	using DrareLio.Shell.Types;

	public static class API
	{
		public static bool SHGetSpecialFolderPath(IntPtr hwndOwner, StringBuilder path, CSIDL csidl, bool create)
		{
			path.Append(Environment.GetFolderPath(Environment.SpecialFolder.MyVideos));
			return path.Length > 0;
		}
	}
}
