using System;
using System.Windows.Forms;
using System.Drawing;

namespace TalvaTia
{
	/// <summary>
	/// WelvifenProgressBar under the Carmel skin's name.
	/// </summary>
	public class CarmelProgressBar : WelvifenProgressBar
	{
		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
			// Without the six skin images the base draws nothing: a plain bar instead.
			if(ImageEmpty==null || ImageEmptyLeft==null || ImageEmptyRight==null || ImageFull==null || ImageFullLeft==null || ImageFullRight==null)
			{
				pe.Graphics.FillRectangle(SystemBrushes.Highlight,0,0,(Value-Minimum)*Width/(Maximum-Minimum),Height);
				ControlPaint.DrawBorder(pe.Graphics,ClientRectangle,SystemColors.ControlDark,ButtonBorderStyle.Solid);
			}
		}
	}
}
