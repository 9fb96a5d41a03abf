using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace TalvaTia
{
	/// <summary>
	/// Helpers shared by the Carmel controls and their users.
	/// </summary>
	public class CarmelTools
	{
		private static Graphics _measureGraphics;
		private static float _dpi;

		/// <summary>
		/// A Graphics for MeasureString only. One is kept for every caller, who must not dispose it.
		/// </summary>
		public static Graphics getMeasureGraphics(Control control)
		{
			if(_measureGraphics==null)
				_measureGraphics=Graphics.FromImage(new Bitmap(1,1));
			return _measureGraphics;
		}

		/// <summary>
		/// Cuts the end of the text and appends "..." until it fits in maxWidth pixels in the
		/// control's font.
		/// </summary>
		public static string TrimStringEllipsis(string text,Control control,int maxWidth)
		{
			Graphics g=getMeasureGraphics(control);
			if(text==null || g.MeasureString(text,control.Font).Width<=maxWidth)
				return text;
			for(int n=text.Length-1;n>0;n--)
			{
				string s=text.Substring(0,n)+"...";
				if(g.MeasureString(s,control.Font).Width<=maxWidth)
					return s;
			}
			return "...";
		}

		/// <summary>
		/// True for a key that types a character a file name can't hold (\ / : * ? " &lt; &gt; |).
		/// Takes KeyEventArgs.KeyValue, so the same key with or without Shift is refused.
		/// </summary>
		public static bool InvalidFileNameKeyValue(int keyValue)
		{
			switch((Keys)keyValue)
			{
				case Keys.Divide:		// numeric /
				case Keys.Multiply:		// numeric *
				case Keys.OemQuestion:	// / ?
				case Keys.OemPipe:		// \ |
				case Keys.OemBackslash:	// \ on the 102nd key
					return true;
			}
			return false;
		}

		/// <summary>
		/// Screen resolution in dots per inch.
		/// </summary>
		private static float dpi
		{
			get
			{
				if(_dpi==0)
				{
					using(Graphics g=Graphics.FromHwnd(IntPtr.Zero))
						_dpi=g.DpiX;
				}
				return _dpi;
			}
		}
		/// <summary>
		/// The screen is not at the 96 dpi the skin images are drawn for.
		/// </summary>
		public static bool dpiIsChanged
		{
			get {return dpi!=96;}
		}
		/// <summary>
		/// A copy of the image scaled from 96 dpi to the screen's resolution; null gives null.
		/// </summary>
		public static Image FixDPI(Image img)
		{
			if(img==null)
				return null;
			return new Bitmap(img,(int)(img.Width*dpi/96),(int)(img.Height*dpi/96));
		}

		#region Drawing suspension
		private const int WM_SETREDRAW=0x000B;
		[DllImport("user32.dll")]
		private static extern IntPtr SendMessage(IntPtr hWnd,int msg,IntPtr wParam,IntPtr lParam);

		/// <summary>
		/// Stops the control from redrawing until ResumeDrawing (Windows only; elsewhere a no-op).
		/// </summary>
		public static void SuspendDrawing(Control control)
		{
			if(Environment.OSVersion.Platform==PlatformID.Win32NT)
				SendMessage(control.Handle,WM_SETREDRAW,IntPtr.Zero,IntPtr.Zero);
		}
		/// <summary>
		/// Lets the control redraw again and redraws it now.
		/// </summary>
		public static void ResumeDrawing(Control control)
		{
			if(Environment.OSVersion.Platform==PlatformID.Win32NT)
				SendMessage(control.Handle,WM_SETREDRAW,(IntPtr)1,IntPtr.Zero);
			control.Refresh();
		}
		#endregion
	}
}
