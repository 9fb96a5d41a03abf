using System;
using System.Runtime.InteropServices;

namespace DraneNia.vReveal.Desktop
{
	/// <summary>
	/// The user32 calls that hand a second start over to the running window.
	/// </summary>
	public class Win32API
	{
		[DllImport("user32.dll")]
		public static extern bool SetForegroundWindow(IntPtr hWnd);

		[DllImport("user32.dll")]
		public static extern bool IsIconic(IntPtr hWnd);

		[DllImport("user32.dll")]
		public static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);

		[DllImport("user32.dll")]
		public static extern bool PostMessage(IntPtr hWnd, int msg, int wParam, int lParam);
	}
}
