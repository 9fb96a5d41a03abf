using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

namespace TalvaTia
{
	#region CarmelTransparentForm
	/// <summary>
	/// Borderless window owned by a form and floating over it at screen coordinates, with an alpha
	/// Opacity from 0 (hidden) to 255. With FadeOpacity a change of Opacity fades in steps.
	/// </summary>
	public class CarmelTransparentForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Alpha added or removed per fading step, every fadeInterval milliseconds
		/// </summary>
		private const int fadeStep=32;
		private const int fadeInterval=30;

		private byte _opacity=255;
		private bool _fadeOpacity;
		/// <summary>
		/// Alpha on screen, moving to _opacity while fading
		/// </summary>
		private int shownOpacity=255;
		/// <summary>
		/// Visible as set by the user; the window is shown only while its alpha is above 0
		/// </summary>
		private bool wantVisible;
		/// <summary>
		/// The window is shown
		/// </summary>
		private bool shown;
		private Timer timerFade=new Timer();

		public CarmelTransparentForm()
		{
			FormBorderStyle=FormBorderStyle.None;
			ShowInTaskbar=false;
			StartPosition=FormStartPosition.Manual;
			BackColor=Color.Black;
			timerFade.Interval=fadeInterval;
			timerFade.Tick+=timerFade_Tick;
		}

		/// <summary>
		/// Alpha of the window, 0 (hidden) to 255
		/// </summary>
		public new byte Opacity
		{
			get {return _opacity;}
			set
			{
				_opacity=value;
				if(FadeOpacity)
					timerFade.Start();
				else
				{
					timerFade.Stop();
					ShowOpacity(value);
				}
			}
		}
		public bool FadeOpacity
		{
			get {return _fadeOpacity;}
			set {_fadeOpacity=value;}
		}

		private void timerFade_Tick(object sender,EventArgs e)
		{
			int step=Math.Sign(_opacity-shownOpacity)*Math.Min(fadeStep,Math.Abs(_opacity-shownOpacity));
			ShowOpacity(shownOpacity+step);
			if(shownOpacity==_opacity)
				timerFade.Stop();
		}
		private void ShowOpacity(int alpha)
		{
			shownOpacity=alpha;
			base.Opacity=alpha/255.0;
			ShowWindow(wantVisible && alpha>0);
		}
		private void ShowWindow(bool show)
		{
			if(show==shown)
				return;
			shown=show;
			// Shown without activation, the window still takes the keyboard under Mono: it goes
			// back to the control that had it in the owner's window
			Control focused=show && Owner!=null ? Owner.TopLevelControl:null;
			while(focused is ContainerControl && ((ContainerControl)focused).ActiveControl!=null)
				focused=((ContainerControl)focused).ActiveControl;
			base.SetVisibleCore(show);
			if(focused!=null)
				focused.Focus();
		}
		protected override void SetVisibleCore(bool value)
		{
			wantVisible=value;
			ShowWindow(value && shownOpacity>0);
		}
		protected override bool ShowWithoutActivation
		{
			get {return true;}
		}
		protected override void Dispose(bool disposing)
		{
			if(disposing)
				timerFade.Dispose();
			base.Dispose(disposing);
		}
	}
	#endregion

	#region CarmelTransparentPanel
	/// <summary>
	/// Floating text panel; its owner paints it by setting BackgroundImage to CarmelSkinRenderer.RenderPanel.
	/// </summary>
	public class CarmelTransparentPanel : CarmelTransparentForm
	{
	}
	#endregion

	#region CarmelTransparentButton
	/// <summary>
	/// Floating CarmelRenderedButton: the button fills the window and its clicks are the window's.
	/// </summary>
	public class CarmelTransparentButton : CarmelTransparentForm
	{
		private CarmelRenderedButton button=new CarmelRenderedButton();
		private ToolTip toolTip=new ToolTip();

		public CarmelTransparentButton()
		{
			button.Dock=DockStyle.Fill;
			button.ForeColor=Color.White;
			button.Click+=delegate(object sender,EventArgs e) {OnClick(e);};
			Controls.Add(button);
		}

		#region Button skin
		public Image Image {get {return button.Image;} set {button.Image=value;}}
		public ContentAlignment ImageAlign {get {return button.ImageAlign;} set {button.ImageAlign=value;}}
		public Image ImageOver {get {return button.ImageOver;} set {button.ImageOver=value;}}
		public Image ImageDown {get {return button.ImageDown;} set {button.ImageDown=value;}}
		public Image ImageDisabled {get {return button.ImageDisabled;} set {button.ImageDisabled=value;}}
		public Image ImageIcon {get {return button.ImageIcon;} set {button.ImageIcon=value;}}
		public Image ImageIconOver {get {return button.ImageIconOver;} set {button.ImageIconOver=value;}}
		public Image ImageIconDown {get {return button.ImageIconDown;} set {button.ImageIconDown=value;}}
		public Image ImageIconDownOver {get {return button.ImageIconDownOver;} set {button.ImageIconDownOver=value;}}
		public Image ImageIconDisabled {get {return button.ImageIconDisabled;} set {button.ImageIconDisabled=value;}}
		public Point ImageIconPosition {get {return button.ImageIconPosition;} set {button.ImageIconPosition=value;}}
		public bool PreRendered {get {return button.PreRendered;} set {button.PreRendered=value;}}
		public bool RenderButtonOnTextChange {get {return button.RenderButtonOnTextChange;} set {button.RenderButtonOnTextChange=value;}}
		public CarmelSkinRenderer.CarmelRenderingButtonSize RenderingSize {get {return button.RenderingSize;} set {button.RenderingSize=value;}}
		public ContentAlignment TextAlign {get {return button.TextAlign;} set {button.TextAlign=value;}}
		#endregion

		public string ToolTip
		{
			get {return toolTip.GetToolTip(button);}
			set {toolTip.SetToolTip(button,value);}
		}
	}
	#endregion

	#region CarmelTransparentAnimation
	/// <summary>
	/// Floating animation: once started, BackgroundImage runs through Images.
	/// </summary>
	public class CarmelTransparentAnimation : CarmelTransparentForm
	{
		private ArrayList _images=new ArrayList();
		private int frame;
		private Timer timerAnim=new Timer();

		public CarmelTransparentAnimation()
		{
			BackgroundImageLayout=ImageLayout.Center;
			timerAnim.Interval=50;
			timerAnim.Tick+=timerAnim_Tick;
		}

		/// <summary>
		/// Frames of the animation
		/// </summary>
		public ArrayList Images
		{
			get {return _images;}
			set {_images=value!=null ? value:new ArrayList();}
		}
		public void Start()
		{
			timerAnim.Start();
		}
		private void timerAnim_Tick(object sender,EventArgs e)
		{
			if(_images.Count==0)
				return;
			frame=(frame+1)%_images.Count;
			BackgroundImage=_images[frame] as Image;
		}
		protected override void Dispose(bool disposing)
		{
			if(disposing)
				timerAnim.Dispose();
			base.Dispose(disposing);
		}
	}
	#endregion
}
