using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace TalvaTia
{
	/// <summary>
	/// Win32 window calls used by the Carmel forms.
	/// </summary>
	public class CarmelWin32APIs
	{
		[StructLayout(LayoutKind.Sequential)]
		public struct WINDOWPLACEMENT
		{
			public int length;
			public int flags;
			public int showCmd;
			public Point ptMinPosition;
			public Point ptMaxPosition;
			public Rectangle rcNormalPosition;
		}

		[DllImport("user32.dll")]
		public static extern bool GetWindowPlacement(IntPtr hWnd,ref WINDOWPLACEMENT lpwndpl);
	}
}
