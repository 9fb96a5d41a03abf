using System;
using System.Windows.Forms;
using System.Drawing;

namespace TalvaTia
{
	#region CarmelRenderedButton
	/// <summary>
	/// Skinned button with an icon beside its text. With RenderButtonOnTextChange it is rendered
	/// again and resized to its text whenever the text changes.
	/// </summary>
	public class CarmelRenderedButton : CarmelButton
	{
		/// <summary>
		/// Space left and right of the icon and text in a rendered button
		/// </summary>
		private const int padding=8;

		private Image _imageIcon;
		private Image _imageIconOver;
		private Image _imageIconDown;
		private Image _imageIconDownOver;
		private Image _imageIconDisabled;
		private Point _imageIconPosition=new Point(-1,-1);
		private byte _disabledOpacity=255;
		private byte _disabledIconOpacity=255;
		private bool _preRendered;
		private bool _renderButtonOnTextChange;
		private CarmelSkinRenderer.CarmelRenderingButtonSize _renderingSize=CarmelSkinRenderer.CarmelRenderingButtonSize.Normal;
		private long _buttonSkinWidth=-1;
		private long _buttonSkinHeight=-1;

		#region Exposed Properties
		public Image ImageIcon
		{
			get {return _imageIcon;}
			set {_imageIcon=value; Invalidate();}
		}
		public Image ImageIconOver
		{
			get {return _imageIconOver;}
			set {_imageIconOver=value; Invalidate();}
		}
		public Image ImageIconDown
		{
			get {return _imageIconDown;}
			set {_imageIconDown=value; Invalidate();}
		}
		public Image ImageIconDownOver
		{
			get {return _imageIconDownOver;}
			set {_imageIconDownOver=value; Invalidate();}
		}
		public Image ImageIconDisabled
		{
			get {return _imageIconDisabled;}
			set {_imageIconDisabled=value; Invalidate();}
		}
		/// <summary>
		/// Offset of the icon from the left padding, vertically centred; (-1,-1) centres the icon in
		/// the button.
		/// </summary>
		public Point ImageIconPosition
		{
			get {return _imageIconPosition;}
			set {_imageIconPosition=value; Invalidate();}
		}
		public byte DisabledOpacity
		{
			get {return _disabledOpacity;}
			set {_disabledOpacity=value;}
		}
		public byte DisabledIconOpacity
		{
			get {return _disabledIconOpacity;}
			set {_disabledIconOpacity=value;}
		}
		public bool PreRendered
		{
			get {return _preRendered;}
			set {_preRendered=value;}
		}
		public bool RenderButtonOnTextChange
		{
			get {return _renderButtonOnTextChange;}
			set {_renderButtonOnTextChange=value;}
		}
		public CarmelSkinRenderer.CarmelRenderingButtonSize RenderingSize
		{
			get {return _renderingSize;}
			set {_renderingSize=value;}
		}
		/// <summary>
		/// Smallest width of the rendered skin; -1 for none.
		/// </summary>
		public long ButtonSkinWidth
		{
			get {return _buttonSkinWidth;}
			set {_buttonSkinWidth=value;}
		}
		public long ButtonSkinHeight
		{
			get {return _buttonSkinHeight;}
			set {_buttonSkinHeight=value;}
		}
		/// <summary>
		/// Width of the rendered button: the skin fills the whole button.
		/// </summary>
		public int RenderedButtonWidth
		{
			get {return Width;}
		}
		#endregion

		/// <summary>
		/// The icon of the current state; a missing state icon falls back to ImageIcon.
		/// </summary>
		protected Image StateIcon
		{
			get
			{
				Image icon=null;
				if(!Enabled)
					icon=ImageIconDisabled;
				else if(Pressed && over)
					icon=ImageIconDownOver!=null ? ImageIconDownOver:ImageIconDown;
				else if(Pressed)
					icon=ImageIconDown;
				else if(over)
					icon=ImageIconOver;
				return icon!=null ? icon:ImageIcon;
			}
		}

		protected override void PaintFace(Graphics g)
		{
			base.PaintFace(g);
			Image icon=StateIcon;
			if(icon==null)
				return;
			Rectangle r=AlignedRectangle(icon.Size,ContentAlignment.MiddleCenter);
			if(ImageIconPosition!=new Point(-1,-1))
				r.Offset(padding+ImageIconPosition.X-r.X,ImageIconPosition.Y);
			g.DrawImage(icon,r);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if(RenderButtonOnTextChange)
				RenderButton();
		}
		/// <summary>
		/// Sizes the button to its icon and text, at least ButtonSkinWidth wide, and redraws it.
		/// </summary>
		private void RenderButton()
		{
			int width=TextRenderer.MeasureText(Text,Font).Width+TextLeftOffset+2*padding;
			if(ImageIcon!=null)
				width+=ImageIcon.Width;
			Width=(int)Math.Max(width,ButtonSkinWidth);
			Invalidate();
		}
	}
	#endregion
}
