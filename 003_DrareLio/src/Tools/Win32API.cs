using System;
using System.Runtime.InteropServices;

namespace DrareLio.Tools
{
	/// <summary>
	/// Shell calls of the gallery: the properties and open-with dialogs, and deleting to the
	/// recycle bin.
	/// </summary>
	public class Win32API
	{
		public const int SEE_MASK_INVOKEIDLIST = 0x0000000C;

		private const int FO_DELETE = 0x0003;
		private const short FOF_SILENT = 0x0004;
		private const short FOF_NOCONFIRMATION = 0x0010;
		private const short FOF_ALLOWUNDO = 0x0040;

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		public class SHELLEXECUTEINFO
		{
			public int cbSize;
			public int fMask;
			public int hwnd;
			public string lpVerb;
			public string lpFile;
			public string lpParameters;
			public string lpDirectory;
			public int nShow;
			public int hInstApp;
			public IntPtr lpIDList;
			public string lpClass;
			public IntPtr hkeyClass;
			public int dwHotKey;
			public IntPtr hIcon;
			public IntPtr hProcess;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
		private struct SHFILEOPSTRUCT
		{
			public IntPtr hwnd;
			public int wFunc;
			public string pFrom;
			public string pTo;
			public short fFlags;
			public bool fAnyOperationsAborted;
			public IntPtr hNameMappings;
			public string lpszProgressTitle;
		}

		[DllImport("shell32.dll", CharSet = CharSet.Unicode)]
		public static extern bool ShellExecuteEx(SHELLEXECUTEINFO lpExecInfo);

		[DllImport("shell32.dll", CharSet = CharSet.Unicode)]
		private static extern int SHFileOperation(ref SHFILEOPSTRUCT lpFileOp);

		/// <summary>
		/// Sends the file to the recycle bin without asking; a failure throws.
		/// </summary>
		public static void DeleteToRecycleBin(string fileName)
		{
			SHFILEOPSTRUCT fileOp = new SHFILEOPSTRUCT();
			fileOp.wFunc = FO_DELETE;
			// The list of names ends with a second null.
			fileOp.pFrom = fileName + '\0';
			fileOp.fFlags = FOF_ALLOWUNDO | FOF_NOCONFIRMATION | FOF_SILENT;
			int result = SHFileOperation(ref fileOp);
			if (result != 0)
				throw new System.IO.IOException(String.Format("Cannot move {0} to the recycle bin (error {1}).", fileName, result));
		}
	}
}
