using System;

namespace TalvaTia
{
	/// <summary>
	/// Window messages the skinned controls handle in their WndProc.
	/// </summary>
	public class Win32
	{
		public enum Message
		{
			WM_ERASEBKGND=0x0014,
			WM_NCHITTEST=0x0084
		}
	}
}
