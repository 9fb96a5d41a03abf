using System.Windows.Forms;

namespace DraneNia.Player
{
	/// <summary>
	/// One of the two window scroll bars of a ScrollableControl: range, page and position.
	/// The position is kept between 0 and Maximum - PageSize, the last position where a full page
	/// still fits. It holds its values itself, so it works before the owner has a window handle.
	/// </summary>
	public class ScrollBar
	{
		/// <summary>
		/// Win32 SB_HORZ and SB_VERT.
		/// </summary>
		public enum Direction
		{
			SB_HORZ = 0,
			SB_VERT = 1
		}

		/// <summary>
		/// Win32 scroll commands, the low word of WM_HSCROLL / WM_VSCROLL.
		/// </summary>
		public enum Commands
		{
			SB_LINEUP = 0,
			SB_LINEDOWN = 1,
			SB_PAGEUP = 2,
			SB_PAGEDOWN = 3,
			SB_THUMBPOSITION = 4,
			SB_THUMBTRACK = 5
		}

		private int _value = 0;
		private int _maximum = 0;
		private int _pageSize = 0;
		private bool _visible = true;

		/// <summary>
		/// Nothing is drawn: the values are what the owner reads.
		/// </summary>
		public ScrollBar(Control owner, Direction direction)
		{
		}

		public int Value
		{
			get { return _value; }
			set { _value = System.Math.Max(0, System.Math.Min(value, _maximum - _pageSize)); }
		}

		public bool Visible
		{
			get { return _visible; }
			set { _visible = value; }
		}

		public int Maximum
		{
			get { return _maximum; }
		}

		public int PageSize
		{
			get { return _pageSize; }
		}

		/// <summary>
		/// Sets the range (total size) and the page (visible size); the position is kept in range.
		/// </summary>
		public void SetInfo(int total, int page)
		{
			_maximum = total;
			_pageSize = page;
			Value = _value;
		}
	}
}
