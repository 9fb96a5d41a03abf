/*
 * A Windows Forms control that creates its window with native horizontal and vertical scrollbars,
 * wraps each in a ScrollBar object and handles their scroll messages itself. WndProc passes
 * messages 276 and 277 to Scroll, which picks the matching bar and computes a new position from
 * the command. That position is clamped to the range 0 to Maximum minus PageSize, stored on the
 * bar, and then ScrollChanged is raised. Setting ScrollPosition raises the same event. Both
 * wrappers start hidden.
 */
using System.Drawing;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System;

namespace DraneNia.Player
{
	/// <summary>
	/// Control with scrollbars.
	/// </summary>
	public class ScrollableControl : Control {

		/// <summary>
		/// Backing delegate for ScrollChanged; add and remove lock on the instance.
		/// </summary>
		private EventHandler scrollChangedHandler;
		public event EventHandler ScrollChanged {
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { scrollChangedHandler += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { scrollChangedHandler -= value;}
		}

		#region MEMBERNAME Controls
		private ScrollBar _hScroll;
		public ScrollBar HScroll {
			get {return _hScroll;}
		}

		private ScrollBar _vScroll;
		public ScrollBar VScroll {
			get {return _vScroll;}
		}

		#endregion
		public bool MouseScroll = true;

		#region Constructors and Destructors
		public ScrollableControl() {
			InitializeComponent();
			_hScroll = new ScrollBar(this, ScrollBar.Direction.SB_HORZ);
			_vScroll = new ScrollBar(this, ScrollBar.Direction.SB_VERT);
			_hScroll.Visible = false;
			_vScroll.Visible = false;
		}
		#endregion

		#region MEMBERNAME ScrollPosition
		private System.ComponentModel.IContainer components;

		public Point ScrollPosition {
			get {
				return new Point(_hScroll.Value, _vScroll.Value);
			}
			set {
				_hScroll.Value = value.X;
				_vScroll.Value = value.Y;
				// Raises ScrollChanged with null arguments, so handlers must not read e.
				OnScrollChanged(null);
			}
		}
		#endregion

		#region MEMBERNAME CreateParams
		protected override CreateParams CreateParams {
			get {
				CreateParams cp = base.CreateParams;
				// WS_VSCROLL Or WS_HSCROLL
				cp.Style |= 0x300000;
				return cp;
			}
		}
		#endregion

		#region MEMBERNAME WndProc
		protected override void WndProc(ref Message m) {
			// The base class handles every message first; scroll handling only follows for the two
			// scroll messages.
			base.WndProc (ref m);
			if (m.Msg == 276 || m.Msg == 277) {
				Scroll(m);
			}
		}
		#endregion

		#region MEMBERNAME Scroll
		private void Scroll(Message m) {
			// The low 16 bits of WParam hold the command, and the high 16 bits hold the thumb
			// position.
			ScrollBar.Commands cmd = (ScrollBar.Commands) (((int) m.WParam) & 0xFFFF);
			int smallChange = 8;
			
			//Which scrollbar sent the message?
			ScrollBar sb;
			if (m.Msg == 276)
				sb = _hScroll;
			else // (m.Msg == 277)
				sb = _vScroll;

			int newPos = sb.Value;
			switch (cmd) {
				case ScrollBar.Commands.SB_THUMBTRACK:
					// The thumb position comes from the high word, for example WParam 0x00640005
					// gives 100.
					newPos = ((int) m.WParam) >>16;
					break;
				case ScrollBar.Commands.SB_THUMBPOSITION:
					newPos = ((int)m.WParam) >> 16;
					break;
				case ScrollBar.Commands.SB_LINEUP:
					if (newPos >= smallChange)
						newPos -= smallChange;
					else
						newPos = 0;
					break;
				case ScrollBar.Commands.SB_LINEDOWN:
					// Clamps so the last page stays full, for example Value 90, Maximum 100,
					// PageSize 10 gives 90 rather than 98.
					if (newPos + smallChange <= sb.Maximum - sb.PageSize)
						newPos += smallChange;
					else
						newPos = sb.Maximum - sb.PageSize;
					break;
				case ScrollBar.Commands.SB_PAGEUP:
					if (newPos >= sb.PageSize)
						newPos -= sb.PageSize;
					else 
						newPos = 0;
					break;
				case ScrollBar.Commands.SB_PAGEDOWN:
					if (newPos + sb.PageSize <= sb.Maximum - sb.PageSize)
						newPos += sb.PageSize;
					else
						newPos = sb.Maximum - sb.PageSize;
					break;
			}
			// Any other command keeps the current value, but it is still written back and the
			// event still fires.
			sb.Value = newPos;
			OnScrollChanged(null);
		
		}
		#endregion

		#region MEMBERNAME OnScrollChanged
		protected virtual void OnScrollChanged(EventArgs e) {
			if (scrollChangedHandler != null) scrollChangedHandler(this, e);
		}
		#endregion

		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				// Frees the designer container created in InitializeComponent.
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
