using System;
using System.Windows.Forms;
using System.Drawing;

namespace TalvaTia
{
	#region CarmelTextBox
	/// <summary>
	/// Text box showing the Value of its MasterTrackBar, following every change of it.
	/// </summary>
	public class CarmelTextBox : System.Windows.Forms.TextBox
	{
		private Image _frameImage;
		private Image _frameImageDisabled;
		private CarmelTrackBar _masterTrackBar;

		public Image FrameImage
		{
			get {return _frameImage;}
			set {_frameImage=value;}
		}
		public Image FrameImageDisabled
		{
			get {return _frameImageDisabled;}
			set {_frameImageDisabled=value;}
		}
		public CarmelTrackBar MasterTrackBar
		{
			get {return _masterTrackBar;}
			set
			{
				if(_masterTrackBar!=null)
					_masterTrackBar.Scroll-=masterTrackBar_Scroll;
				_masterTrackBar=value;
				if(_masterTrackBar!=null)
				{
					_masterTrackBar.Scroll+=masterTrackBar_Scroll;
					masterTrackBar_Scroll(_masterTrackBar,EventArgs.Empty);
				}
			}
		}
		private void masterTrackBar_Scroll(object sender,EventArgs e)
		{
			Text=_masterTrackBar.Value.ToString();
		}
	}
	#endregion

	#region CarmelRenderedTextBox
	/// <summary>
	/// Text box of the skinned forms; the edge and height settings only shape its skin.
	/// </summary>
	public class CarmelRenderedTextBox : System.Windows.Forms.TextBox
	{
		private bool _cutLeftEdge;
		private bool _cutRightEdge;
		private int _multilineHeight;

		public bool CutLeftEdge
		{
			get {return _cutLeftEdge;}
			set {_cutLeftEdge=value;}
		}
		public bool CutRightEdge
		{
			get {return _cutRightEdge;}
			set {_cutRightEdge=value;}
		}
		public int MultilineHeight
		{
			get {return _multilineHeight;}
			set {_multilineHeight=value;}
		}
	}
	#endregion
}
