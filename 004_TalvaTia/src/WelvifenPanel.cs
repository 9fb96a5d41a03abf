using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace TalvaTia
{
	#region WelvifenPanel
	/// <summary>
	/// Summary description for WelvifenPanel.
	/// </summary>
	public class WelvifenPanel : System.Windows.Forms.Panel
	{
		/// <summary>
		/// Top image displayed will the image style given in BackImageStyle
		/// </summary>
		private Image _backgroundImageTop;
		/// <summary>
		/// Background image style
		/// </summary>
		private ImageStyle _backImageStyle=ImageStyle.Center;
		/// <summary>
		/// Does your control receive mouse message
		/// </summary>
		private bool _receiveMouseEvents=true;
		/// <summary>
		/// Client background image
		/// </summary>
		private Image _backgroundImageClient;

		#region Constructor
		public WelvifenPanel()
		{
			InitializeComponent();
			DoubleBuffered=true;
		}
		#endregion

		#region Exposed Properties
        /// <summary>
		/// Top image displayed will the image style given in BackImageStyle
		/// </summary>
		public Image BackgroundImageTop
		{
			get {return _backgroundImageTop;}
			set {_backgroundImageTop=value;}
		}
		/// <summary>
		/// Client background image
		/// </summary>
		public Image BackgroundImageClient
		{
			get {return _backgroundImageClient;}
			set {_backgroundImageClient=value;}
		}

		/// <summary>
		/// Background image style
		/// </summary>
		public ImageStyle BackImageStyle
		{
			get {return _backImageStyle;}
			set {_backImageStyle=value;}
		}

		/// <summary>
		/// Does your control receive mouse message
		/// </summary>
		public bool ReceiveMouseEvents
		{
			get {return _receiveMouseEvents;}
			set {_receiveMouseEvents=value;}
		}
		#endregion

		#region Overrides
		protected override void WndProc(ref Message m)
		{
			if(!DesignMode)
			{
				// The background is not erased here; OnPaint clears or paints it, which avoids a
				// second paint and flicker.
				if(m.Msg==(int)Win32.Message.WM_ERASEBKGND)
					return;
                if (!_receiveMouseEvents && m.Msg == (int)Win32.Message.WM_NCHITTEST)
                {
                    // -1 is HTTRANSPARENT, so the hit test passes to the window underneath in the
                    // same thread and this panel gets no mouse messages.
                    m.Result = (IntPtr)(-1);
					return; // don't process messages anymore
				}
			}
			base.WndProc(ref m);
		}
		protected override void OnPaint(PaintEventArgs pe)
		{
			if(DesignMode)
			{
				base.OnPaint(pe);
				return;
			}
			Graphics g=pe.Graphics;

			// Any image clears with BackColor first. With no images the base class paints.
			if(BackgroundImageClient!=null || BackgroundImageTop!=null)	
				// it avoids the flickering effect in case of a non rectangular background image	
                g.Clear(BackColor);
			else
				base.OnPaint(pe);

			if(BackgroundImageClient!=null)	// draw the background image
			{
				int x=0;
				int w=ClientRectangle.Width;

				// The client image starts below the top image. Example: top height 40, control
				// height 300 gives y=40 and height 260.
				int y=(BackgroundImageTop==null) ? 0:BackgroundImageTop.Height;

				switch(_backImageStyle) 
				{
					// Stretches across the full client width.
					case ImageStyle.Client:
						break;
					case ImageStyle.Left:
						x=Padding.Left;
						// Natural width at the left padding. The height is still stretched to the
						// remaining client height.
						w=BackgroundImageClient.Width;
						break;	
					case ImageStyle.Center:
						// Centres the image horizontally. Example: width 500, image 300 gives
						// x=100. A wider image gets a negative x and is cut off on both sides.
						x=(ClientRectangle.Width-BackgroundImageClient.Width)/2;
						w=BackgroundImageClient.Width;
						break;
				}
				Rectangle r=new Rectangle(x,y,w,ClientRectangle.Height-y);
				g.DrawImage(BackgroundImageClient,r);
			}

			if(BackgroundImageTop!=null)	// draw the top image
			{
				bool tile=false;
				int x=0;
				int w=ClientRectangle.Width;
				switch(_backImageStyle) 
				{
					case ImageStyle.Client:
						// In Client style the top image is tiled horizontally instead of
						// stretched.
						tile=true;
						break;
					case ImageStyle.Left:
						x=Padding.Left;
						w=BackgroundImageTop.Width;
						break;	
					case ImageStyle.Center:
						x=(ClientRectangle.Width-BackgroundImageTop.Width)/2;
						w=BackgroundImageTop.Width;
						break;
				}

				if(tile)
					WelvifenTools.DrawHorizontallyTiledImage(g,w,BackgroundImageTop);
				else
				{
					Rectangle r=new Rectangle(x,0,w,BackgroundImageTop.Height);
					g.DrawImage(BackgroundImageTop,r);
				}
			}
		}

		#region IDisposable Members
		protected override void Dispose(bool disposing)
		{
			if(disposing && components!=null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
		#endregion

		#region Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

        public enum ImageStyle
        {
            Left, Center, Client
        }
	}
	#endregion

	#region WelvifenProgressBar
	public class WelvifenProgressBar : System.Windows.Forms.Control
	{
		/// <summary>
		/// Handles the range of the control
		/// </summary>
		private int _minimum;
		/// <summary>
		/// Handles the range of the control
		/// </summary>
		private int _maximum=100;
		/// <summary>
		/// Current value of the control
		/// </summary>
		private int _value=50;

		/// <summary>
		/// Empty part of the control is an image 
		/// </summary>
		private Image _imageEmpty;
		/// <summary>
		/// Left part of the image
		/// </summary>
		private Image _imageEmptyLeft;
		/// <summary>
		/// Right part of the image
		/// </summary>
		private Image _imageEmptyRight;

		/// <summary>
		/// The full part of the control is an image 
		/// </summary>
		private Image _imageFull;
		/// <summary>
		/// Left part of the image
		/// </summary>
		private Image _imageFullLeft;
		/// <summary>
		/// Right part of the image
		/// </summary>
		private Image _imageFullRight;

		/// <summary>
		/// Does the control receive mouse event
		/// </summary>
		private bool _receiveMouseEvents=true;

		public WelvifenProgressBar()
		{
			// All painting happens in OnPaint with no separate erase step, and a transparent
			// BackColor is allowed.
			SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint,true);
			DoubleBuffered=true;
		}

		#region Exposed Proerties
		public int Maximum
		{
			get {return _maximum;}
			set {SetMaximum(value);}
		}
		public int Minimum
		{
			get {return _minimum;}
			set {SetMinimum(value);}
		}
		public int Value
		{
			get {return _value;}
			set 
			{
				SetValue(value);
			}
		}
		public Image ImageEmpty
		{
			get {return _imageEmpty;}
			set {_imageEmpty=value;}
		}

		public Image ImageEmptyLeft
		{
			get {return _imageEmptyLeft;}
			set {_imageEmptyLeft=value;}
		}
		public Image ImageEmptyRight
		{
			get {return _imageEmptyRight;}
			set {_imageEmptyRight=value;}
		}
		public Image ImageFull
		{
			get {return _imageFull;}
			set {_imageFull=value;}
		}
		public Image ImageFullLeft
		{
			get {return _imageFullLeft;}
			set {_imageFullLeft=value;}
		}

		public Image ImageFullRight
		{
			get {return _imageFullRight;}
			set {_imageFullRight=value;}
		}
		#endregion

		#region Image Buffering Stuff
		private Bitmap bmpEmpty,bmpFull;// images stored in RAM

		private bool classicalView
		{
			// If any of the six images is missing, the control falls back to the base painting.
			get {return ImageEmpty==null || ImageEmptyLeft==null || ImageEmptyRight==null || ImageFull==null || ImageFullLeft==null || ImageFullRight==null;}
		}
		private void SetMinimum(int val)
		{
			// Minimum must be strictly less than Maximum, for the same divisor in OnPaint.
			if(val>=_maximum)
			{
				string msg="Progress bar Minimum ("+val.ToString()+") is incorrect.";
				msg+="\r\nMinimum must be less than Maximum ("+_maximum.ToString()+").";
				throw new Exception(msg);
			}
			_minimum=val;
			Invalidate();
		}
		private void SetMaximum(int val)
		{
			// Maximum must be strictly greater than Minimum, which keeps the divisor in OnPaint
			// positive.
			if(val<=_minimum)
			{
				string msg="Progress bar Maximum ("+val.ToString()+") is incorrect.";
				msg+="\r\nMaximum must be greater than Minimum ("+_minimum.ToString()+").";
				throw new Exception(msg);
			}
			_maximum=val;
			Invalidate();
		}
		private void SetValue(int val)
		{
			// Setting the current value again returns without a range check or repaint.
			if(_value!=val)
			{
				// The range is inclusive at both ends.
				if(val <_minimum || val>_maximum)
				{
					string msg="Progress bar Value ("+val.ToString()+") is incorrect.";
					msg+="\r\nValue must be between Minimum ("+_minimum.ToString()+") and Maximum ("+_maximum.ToString()+").";
					throw new Exception(msg);
				}
				_value=val;
				Invalidate();
			}
		}
		public bool ReceiveMouseEvents
		{
			get {return _receiveMouseEvents;}
			set {_receiveMouseEvents=value;}
		}
		protected override void WndProc(ref Message m)
		{
            if (!DesignMode && !_receiveMouseEvents && m.Msg == (int)Win32.Message.WM_NCHITTEST)
            {
                m.Result = (IntPtr)(-1);
				return;// don't process messages anymore
			}
			base.WndProc(ref m);
		}

		#region Image Sizers
		protected override void OnResize(EventArgs e)
		{
			CreateBitmaps();
			base.OnResize (e);
		}
		private void CreateBitmaps()
		{
			// A bitmap can't have a zero side (e.g. in a minimized form), and a control of that size
			// shows nothing: the bitmaps are made again at the next resize.
			if(Width<=0 || Height<=0)
				return;
			if(bmpEmpty!=null)
				bmpEmpty.Dispose();
			if(bmpFull!=null)
				bmpFull.Dispose();
			// 32bpp ARGB keeps the transparency of the source images.
			bmpEmpty=new Bitmap(Width,Height,System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			Graphics grEmpty=Graphics.FromImage(bmpEmpty);
			// Ownership rule: on false, CreateEmptyBitmap has already disposed this Graphics and
			// the bitmap and set bmpEmpty to null, so it is disposed here only on success.
			if(CreateEmptyBitmap(grEmpty))
				grEmpty.Dispose();

			bmpFull=new Bitmap(Width,Height,System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			Graphics grFull=Graphics.FromImage(bmpFull);
			// Same ownership rule as for the empty bitmap: grFull is disposed here only when
			// CreateFullBitmap returned true.
			if(CreateFullBitmap(grFull))
				grFull.Dispose();
		}
		private bool CreateFullBitmap(Graphics grFull)
		{
			if(ImageFull==null || ImageFullLeft==null ||  ImageFullRight==null)
			{
				grFull.Dispose();
				bmpFull.Dispose();
				bmpFull=null;
				return false;
			}

			// Nearest-neighbour interpolation keeps pixel edges sharp instead of blending them.
			grFull.InterpolationMode=InterpolationMode.NearestNeighbor;
			// The middle image is tiled between the two caps. The caps are drawn afterwards so
			// they cover the tile ends.
			WelvifenTools.DrawHorizontallyTiledImage(grFull,ImageFullLeft.Width,ClientRectangle.Width-ImageFullRight.Width,ImageFull);
			
			Rectangle clipRect=new Rectangle(0,0,ImageFullLeft.Width,ImageFullLeft.Height);
			grFull.DrawImage(ImageFullLeft,clipRect,clipRect,GraphicsUnit.Pixel);
			int x=ClientRectangle.Width-ImageFullRight.Width;
			clipRect=new Rectangle(x,0,ImageFullRight.Width,ImageFullRight.Height);
			// The right cap is read from its own origin and placed flush with the right edge.
			grFull.DrawImage(ImageFullRight,clipRect,new Rectangle(new Point(0,0),clipRect.Size),GraphicsUnit.Pixel);
			return true;
		}
		private bool CreateEmptyBitmap(Graphics grEmpty)
		{
			if(ImageEmpty==null || ImageEmptyLeft==null || ImageEmptyRight==null)
			{
				grEmpty.Dispose();
				bmpEmpty.Dispose();
				bmpEmpty=null;
				return false;
			}
			grEmpty.InterpolationMode=InterpolationMode.NearestNeighbor;
			WelvifenTools.DrawHorizontallyTiledImage(grEmpty,ImageEmptyLeft.Width,ClientRectangle.Width-ImageEmptyRight.Width,ImageEmpty);
			
			Rectangle clipRect=new Rectangle(0,0,ImageEmptyLeft.Width,ImageEmptyLeft.Height);
			grEmpty.DrawImage(ImageEmptyLeft,clipRect,clipRect,GraphicsUnit.Pixel);
			int x=ClientRectangle.Width-ImageEmptyRight.Width;
			clipRect=new Rectangle(x,0,ImageEmptyRight.Width,ImageEmptyRight.Height);
			grEmpty.DrawImage(ImageEmptyRight,clipRect,new Rectangle(new Point(0,0),clipRect.Size),GraphicsUnit.Pixel);
			return true;
		}
		#endregion

		protected override void OnPaint(PaintEventArgs pe)
		{
			if(classicalView)
			{
				base.OnPaint(pe);
				return;
			}
			Graphics g=pe.Graphics;
			// The image setters do not rebuild the cached bitmaps. They are built on resize, or
			// here when either one is missing.
			if(bmpEmpty==null || bmpFull==null)
				CreateBitmaps();
			// Pixel boundary between the full and empty parts. Example: Minimum 0, Maximum 200,
			// Value 50, Width 400 gives x = 50*400/200 = 100. Integer division truncates.
			int x=(this.Value-Minimum) * Width / (Maximum-Minimum);
			if(x>0)
				g.DrawImage(bmpFull,0,0,new Rectangle(0,0,x,this.Height),GraphicsUnit.Pixel);

			if(x<Width-1)
				g.DrawImage(bmpEmpty,x,0,new Rectangle(x,0,Width-x,Height),GraphicsUnit.Pixel);
		}
		#endregion

		#region IDisposable Members
		protected override void Dispose(bool disposing)
		{
			if(disposing && components!=null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
			SuspendLayout();
			DoubleBuffered=true;
			Name="WelvifenProgressBar";
			ResumeLayout(false);
		}
		#endregion
	}
	#endregion
}
