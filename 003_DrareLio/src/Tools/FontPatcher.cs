using System;
using System.Drawing;
using System.Windows.Forms;

namespace DrareLio.Tools
{
	/// <summary>
	/// Puts a screen in the system's message font (the designers use a fixed one), keeping each
	/// size and style; child controls that inherit their font follow.
	/// </summary>
	public class FontPatcher
	{
		public static void SetSystemFont(Control control)
		{
			FontFamily family = SystemFonts.MessageBoxFont.FontFamily;
			if (control.Font.FontFamily.Name != family.Name)
				control.Font = new Font(family, control.Font.Size, control.Font.Style, control.Font.Unit);
		}
	}
}
