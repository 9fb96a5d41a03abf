using System;
using System.Windows.Forms;
using System.Drawing;

namespace TalvaTia
{
	/// <summary>
	/// How a speed button reacts to a click: Normal toggles Checked.
	/// </summary>
	public enum CarmelSpeedButtonMode
	{
		Normal
	}

	#region CarmelRenderedSpeedButton
	/// <summary>
	/// Rendered button that stays down while Checked. A click toggles Checked before Click is raised.
	/// </summary>
	public class CarmelRenderedSpeedButton : CarmelRenderedButton
	{
		private bool _checked;
		private CarmelSpeedButtonMode _mode=CarmelSpeedButtonMode.Normal;
		private bool _disabledPreservesCheckedState;
		private bool _hoodOver;
		private Image _imageHood;
		private Image _imageDownOver;
		private Control _foregroundControl;
		private bool _imageWidthStretched;
		private bool _twoLinesOfText;

		/// <summary>
		/// Raised whenever Checked changes, by a click or from code
		/// </summary>
		public event EventHandler CheckedChanged;

		#region Exposed Properties
		public bool Checked
		{
			get {return _checked;}
			set
			{
				if(_checked==value)
					return;
				_checked=value;
				Invalidate();
				if(CheckedChanged!=null)
					CheckedChanged(this,EventArgs.Empty);
			}
		}
		public CarmelSpeedButtonMode Mode
		{
			get {return _mode;}
			set {_mode=value;}
		}
		/// <summary>
		/// A disabled button still shows its checked state; otherwise it is drawn up.
		/// </summary>
		public bool DisabledPreservesCheckedState
		{
			get {return _disabledPreservesCheckedState;}
			set {_disabledPreservesCheckedState=value; Invalidate();}
		}
		public bool HoodOver
		{
			get {return _hoodOver;}
			set {_hoodOver=value;}
		}
		public Image ImageHood
		{
			get {return _imageHood;}
			set {_imageHood=value;}
		}
		/// <summary>
		/// Image of a checked button under the mouse
		/// </summary>
		public Image ImageDownOver
		{
			get {return _imageDownOver;}
			set {_imageDownOver=value; Invalidate();}
		}
		public Control ForegroundControl
		{
			get {return _foregroundControl;}
			set {_foregroundControl=value;}
		}
		public bool ImageWidthStretched
		{
			get {return _imageWidthStretched;}
			set {_imageWidthStretched=value;}
		}
		public bool TwoLinesOfText
		{
			get {return _twoLinesOfText;}
			set {_twoLinesOfText=value;}
		}
		#endregion

		protected override bool Pressed
		{
			get {return base.Pressed || (Checked && (Enabled || DisabledPreservesCheckedState));}
		}
		protected override Image StateImage
		{
			get
			{
				if(Enabled && Pressed && over && ImageDownOver!=null)
					return ImageDownOver;
				return base.StateImage;
			}
		}

		protected override void OnClick(EventArgs e)
		{
			// The handlers of Click read the new state.
			if(Mode==CarmelSpeedButtonMode.Normal)
				Checked=!Checked;
			base.OnClick(e);
		}
	}
	#endregion

	#region CarmelAnimatedSpeedButton
	/// <summary>
	/// Speed button of the settings headers: an Activated look, a premium badge (SpecialFeature) and
	/// a hover image at AnimLocation.
	/// </summary>
	public class CarmelAnimatedSpeedButton : CarmelRenderedSpeedButton
	{
		private bool _activated;
		private bool _specialFeature;
		private Image _imageActivated;
		private Image _imageSpecial;
		private ImageList _animImageList;
		private Image _animImageOver;
		private Image _animImageOverChecked;
		private Point _animLocation;
		private int _animSpeedFPS=10;

		#region Exposed Properties
		public bool Activated
		{
			get {return _activated;}
			set {_activated=value; Invalidate();}
		}
		/// <summary>
		/// Shows ImageSpecial at the right end of the button
		/// </summary>
		public bool SpecialFeature
		{
			get {return _specialFeature;}
			set {_specialFeature=value; Invalidate();}
		}
		public Image ImageActivated
		{
			get {return _imageActivated;}
			set {_imageActivated=value; Invalidate();}
		}
		public Image ImageSpecial
		{
			get {return _imageSpecial;}
			set {_imageSpecial=value; Invalidate();}
		}
		public ImageList AnimImageList
		{
			get {return _animImageList;}
			set {_animImageList=value;}
		}
		public Image AnimImageOver
		{
			get {return _animImageOver;}
			set {_animImageOver=value;}
		}
		public Image AnimImageOverChecked
		{
			get {return _animImageOverChecked;}
			set {_animImageOverChecked=value;}
		}
		public Point AnimLocation
		{
			get {return _animLocation;}
			set {_animLocation=value;}
		}
		public int AnimSpeedFPS
		{
			get {return _animSpeedFPS;}
			set {_animSpeedFPS=value;}
		}
		#endregion

		protected override Image StateImage
		{
			get
			{
				if(Enabled && !Pressed && !over && Activated && ImageActivated!=null)
					return ImageActivated;
				return base.StateImage;
			}
		}
		protected override void PaintFace(Graphics g)
		{
			base.PaintFace(g);
			Image anim=Checked ? AnimImageOverChecked:AnimImageOver;
			if(over && Enabled && anim!=null)
				g.DrawImage(anim,AnimLocation.X,AnimLocation.Y,anim.Width,anim.Height);
			if(SpecialFeature && ImageSpecial!=null)
				g.DrawImage(ImageSpecial,AlignedRectangle(ImageSpecial.Size,ContentAlignment.MiddleRight));
		}
	}
	#endregion
}
