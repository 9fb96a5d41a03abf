using System;
using System.Windows.Forms;
using System.Drawing;

namespace TalvaTia
{
	/// <summary>
	/// How a CarmelScrollablePanel scrolls with its VScrollBar
	/// </summary>
	public enum CarmelPanelVScrollMode
	{
		/// <summary>
		/// No scrolling
		/// </summary>
		None,
		/// <summary>
		/// The content does not move in the panel: the bar moves the whole panel in its parent
		/// </summary>
		NoScroll,
		/// <summary>
		/// The panel moves its child controls
		/// </summary>
		NormalControls,
		/// <summary>
		/// The panel only keeps the position and raises PanelScrolling; its owner places the content
		/// </summary>
		ScrollBar
	}

	public class PanelScrollingEventArgs : EventArgs
	{
		/// <summary>
		/// Pixels the content moved up (negative: down)
		/// </summary>
		public int offset;

		public PanelScrollingEventArgs(int offset)
		{
			this.offset=offset;
		}
	}

	public delegate void PanelScrollingEventHandler(object sender,PanelScrollingEventArgs e);

	#region CarmelScrollablePanel
	/// <summary>
	/// CarmelPanel scrolled vertically by a CarmelVScrollBar. The bar's Maximum is the content's
	/// height and its LargeChange the height of the view; its Value is VerticallyScrolledPosition.
	/// </summary>
	public class CarmelScrollablePanel : CarmelPanel
	{
		private CarmelVScrollBar _vScrollBar;
		private CarmelPanelVScrollMode _vScrollMode=CarmelPanelVScrollMode.NormalControls;
		private int _position;
		/// <summary>
		/// Height of the content in ScrollBar mode, given by SetVerticallyScrolledPosition
		/// </summary>
		private int _contentHeight;

		/// <summary>
		/// The position changed, by the bar or from code
		/// </summary>
		public event PanelScrollingEventHandler PanelScrolling;

		#region Exposed Properties
		public CarmelVScrollBar VScrollBar
		{
			get {return _vScrollBar;}
			set
			{
				_vScrollBar=value;
				if(_vScrollBar!=null)
				{
					_vScrollBar.PanelScroller=this;
					SetScrollBarValues();
				}
			}
		}
		public CarmelPanelVScrollMode VScrollMode
		{
			get {return _vScrollMode;}
			set {_vScrollMode=value; SetScrollBarValues();}
		}
		/// <summary>
		/// Pixels of content above the view
		/// </summary>
		public int VerticallyScrolledPosition
		{
			get {return _position;}
			set
			{
				if(_vScrollBar!=null)
					_vScrollBar.Value=value;	// the bar calls back ScrollBarValueChanged
				else
					ScrollTo(value);
			}
		}
		#endregion

		/// <summary>
		/// Sets the position and the content's height in ScrollBar mode, without PanelScrolling:
		/// the caller places the content itself.
		/// </summary>
		public void SetVerticallyScrolledPosition(int pos,int contentHeight)
		{
			_contentHeight=contentHeight;
			_position=pos;
			SetScrollBarValues();
			if(_vScrollBar!=null)
				_position=_vScrollBar.Value;
		}

		/// <summary>
		/// Fits the bar to the content and the view, and shows it only when the content is taller
		/// than the view.
		/// </summary>
		public void SetScrollBarValues()
		{
			if(_vScrollBar==null || _vScrollMode==CarmelPanelVScrollMode.None)
				return;
			int view=ClientSize.Height;
			int content=_contentHeight;
			if(_vScrollMode==CarmelPanelVScrollMode.NoScroll)
			{
				view=Parent!=null ? Parent.ClientSize.Height:Height;
				content=Height;
			}
			else if(_vScrollMode==CarmelPanelVScrollMode.NormalControls)
			{
				content=0;
				foreach(Control c in Controls)
					if(c.Visible)
						content=Math.Max(content,c.Bottom+_position);
			}
			_vScrollBar.Minimum=0;
			_vScrollBar.LargeChange=Math.Max(1,view);
			_vScrollBar.Maximum=Math.Max(view,content);
			_vScrollBar.Value=_position;
			_vScrollBar.Visible=content>view;
		}

		/// <summary>
		/// Called by the linked bar when its Value changes.
		/// </summary>
		internal void ScrollBarValueChanged()
		{
			ScrollTo(_vScrollBar.Value);
		}

		private void ScrollTo(int pos)
		{
			int offset=pos-_position;
			if(offset==0)
				return;
			_position=pos;
			switch(_vScrollMode)
			{
				case CarmelPanelVScrollMode.NormalControls:
					// Docked children follow DisplayRectangle; the others are moved.
					foreach(Control c in Controls)
						if(c.Dock==DockStyle.None)
							c.Top-=offset;
					PerformLayout();
					break;
				case CarmelPanelVScrollMode.NoScroll:
					Top-=offset;
					break;
			}
			if(PanelScrolling!=null)
				PanelScrolling(this,new PanelScrollingEventArgs(offset));
		}

		/// <summary>
		/// In NormalControls mode the docked children are laid out from the scrolled position.
		/// </summary>
		public override Rectangle DisplayRectangle
		{
			get
			{
				Rectangle r=base.DisplayRectangle;
				if(_vScrollMode==CarmelPanelVScrollMode.NormalControls)
					r.Y-=_position;
				return r;
			}
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			if(_vScrollMode==CarmelPanelVScrollMode.NormalControls)
				SetScrollBarValues();
		}
		protected override void OnResize(EventArgs eventargs)
		{
			base.OnResize(eventargs);
			SetScrollBarValues();
		}
	}
	#endregion
}
