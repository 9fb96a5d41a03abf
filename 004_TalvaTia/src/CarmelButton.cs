using System;
using System.Windows.Forms;
using System.Drawing;

namespace TalvaTia
{
	#region CarmelButton
	/// <summary>
	/// Skinned button: one image per state (normal, over, down, disabled) with the text drawn on top.
	/// A missing image draws the plain button.
	/// </summary>
	public class CarmelButton : System.Windows.Forms.Button
	{
		/// <summary>
		/// The mouse is over the button
		/// </summary>
		protected bool over;
		/// <summary>
		/// The left button is pressed on the button
		/// </summary>
		protected bool down;

		private Image _imageOver;
		private Image _imageDown;
		private Image _imageDisabled;
		private bool _drawBorder;
		private bool _doDPIResize;
		private int _textLeftOffset;
		private int _textTopOffset;
		private CarmelButton _neighborButton;

		public CarmelButton()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer,true);
		}

		#region Exposed Properties
		public Image ImageOver
		{
			get {return _imageOver;}
			set {_imageOver=value; Invalidate();}
		}
		public Image ImageDown
		{
			get {return _imageDown;}
			set {_imageDown=value; Invalidate();}
		}
		public Image ImageDisabled
		{
			get {return _imageDisabled;}
			set {_imageDisabled=value; Invalidate();}
		}
		/// <summary>
		/// Draws a frame around a button that has no skin image
		/// </summary>
		public bool DrawBorder
		{
			get {return _drawBorder;}
			set {_drawBorder=value; Invalidate();}
		}
		public bool DoDPIResize
		{
			get {return _doDPIResize;}
			set {_doDPIResize=value;}
		}
		public int TextLeftOffset
		{
			get {return _textLeftOffset;}
			set {_textLeftOffset=value; Invalidate();}
		}
		public int TextTopOffset
		{
			get {return _textTopOffset;}
			set {_textTopOffset=value; Invalidate();}
		}
		public CarmelButton NeighborButton
		{
			get {return _neighborButton;}
			set {_neighborButton=value;}
		}
		#endregion

		/// <summary>
		/// Raised at the end of OnPaint, after the button is drawn (ButtonBase would paint its own face).
		/// </summary>
		public new event PaintEventHandler Paint;

		#region Mouse state
		protected override void OnMouseEnter(EventArgs e)
		{
			over=true;
			Invalidate();
			base.OnMouseEnter(e);
		}
		protected override void OnMouseLeave(EventArgs e)
		{
			over=false;
			Invalidate();
			base.OnMouseLeave(e);
		}
		protected override void OnMouseDown(MouseEventArgs e)
		{
			if(e.Button==MouseButtons.Left)
			{
				down=true;
				Invalidate();
			}
			base.OnMouseDown(e);
		}
		protected override void OnMouseUp(MouseEventArgs e)
		{
			down=false;
			Invalidate();
			base.OnMouseUp(e);
		}
		#endregion

		#region Painting
		/// <summary>
		/// The button is drawn pressed
		/// </summary>
		protected virtual bool Pressed
		{
			get {return down;}
		}
		/// <summary>
		/// The skin image of the current state; null when the skin has none.
		/// </summary>
		protected virtual Image StateImage
		{
			get
			{
				if(!Enabled)
					return ImageDisabled!=null ? ImageDisabled : Image;
				if(Pressed && ImageDown!=null)
					return ImageDown;
				if(over && ImageOver!=null)
					return ImageOver;
				return Image;
			}
		}
		/// <summary>
		/// Rectangle of an image of the given size placed in the client area by the alignment.
		/// </summary>
		protected Rectangle AlignedRectangle(Size size,ContentAlignment align)
		{
			int x=0,y=0;
			if((align & (ContentAlignment.TopCenter|ContentAlignment.MiddleCenter|ContentAlignment.BottomCenter))!=0)
				x=(Width-size.Width)/2;
			else if((align & (ContentAlignment.TopRight|ContentAlignment.MiddleRight|ContentAlignment.BottomRight))!=0)
				x=Width-size.Width;
			if((align & (ContentAlignment.MiddleLeft|ContentAlignment.MiddleCenter|ContentAlignment.MiddleRight))!=0)
				y=(Height-size.Height)/2;
			else if((align & (ContentAlignment.BottomLeft|ContentAlignment.BottomCenter|ContentAlignment.BottomRight))!=0)
				y=Height-size.Height;
			return new Rectangle(new Point(x,y),size);
		}
		/// <summary>
		/// Draws the face: the skin image of the state, or a plain face when there is none.
		/// </summary>
		protected virtual void PaintFace(Graphics g)
		{
			Image img=StateImage;
			if(img!=null)
				g.DrawImage(img,AlignedRectangle(img.Size,ImageAlign));
			else if(BackgroundImage==null)
			{
				if(Pressed || over)
				{
					using(Brush b=new SolidBrush(Color.FromArgb(Pressed ? 60:30,Color.Black)))
						g.FillRectangle(b,ClientRectangle);
				}
				if(DrawBorder)
					ControlPaint.DrawBorder(g,ClientRectangle,SystemColors.ControlDark,ButtonBorderStyle.Solid);
			}
		}
		protected virtual void PaintText(Graphics g)
		{
			if(Text.Length==0)
				return;
			Rectangle r=new Rectangle(TextLeftOffset,TextTopOffset,Width-TextLeftOffset,Height-TextTopOffset);
			TextFormatFlags flags=TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis;
			if((TextAlign & (ContentAlignment.TopCenter|ContentAlignment.MiddleCenter|ContentAlignment.BottomCenter))!=0)
				flags|=TextFormatFlags.HorizontalCenter;
			else if((TextAlign & (ContentAlignment.TopRight|ContentAlignment.MiddleRight|ContentAlignment.BottomRight))!=0)
				flags|=TextFormatFlags.Right;
			if((TextAlign & (ContentAlignment.MiddleLeft|ContentAlignment.MiddleCenter|ContentAlignment.MiddleRight))!=0)
				flags|=TextFormatFlags.VerticalCenter;
			else if((TextAlign & (ContentAlignment.BottomLeft|ContentAlignment.BottomCenter|ContentAlignment.BottomRight))!=0)
				flags|=TextFormatFlags.Bottom;
			TextRenderer.DrawText(g,Text,Font,r,Enabled ? ForeColor:SystemColors.GrayText,flags);
		}
		protected override void OnPaint(PaintEventArgs pe)
		{
			Graphics g=pe.Graphics;
			// A subclass may render into BackgroundImage before calling here: it is drawn as it is now.
			if(BackgroundImage!=null)
			{
				if(BackgroundImageLayout==ImageLayout.Stretch)
					g.DrawImage(BackgroundImage,ClientRectangle);
				else
					g.DrawImage(BackgroundImage,0,0,BackgroundImage.Width,BackgroundImage.Height);
			}
			PaintFace(g);
			PaintText(g);
			if(Paint!=null)
				Paint(this,pe);
		}
		#endregion
	}
	#endregion
}
