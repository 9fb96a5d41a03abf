using System;
using System.Windows.Forms;
using System.Drawing;

namespace TalvaTia
{
	#region CarmelPanel
	/// <summary>
	/// WelvifenPanel under the Carmel skin's names: the same images, WndProc and painting, with the
	/// Carmel image styles. Every style paints as WelvifenPanel's Client style: the client image
	/// fills the width below the top image, which is tiled across the width.
	/// </summary>
	public class CarmelPanel : WelvifenPanel
	{
		private ImageStyle _backImageStyle=ImageStyle.Stretch;

		/// <summary>
		/// Background image style
		/// </summary>
		public new ImageStyle BackImageStyle
		{
			get {return _backImageStyle;}
			set {_backImageStyle=value;}
		}

		public CarmelPanel()
		{
			base.BackImageStyle=WelvifenPanel.ImageStyle.Client;
		}

		public new enum ImageStyle
		{
			Stretch, Top, OnlyClient, Tile, TileVertically, TileHorizontallyBottomAndTop, FitImageHStretchCenter
		}
	}
	#endregion
}
