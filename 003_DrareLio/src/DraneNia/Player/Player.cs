/*
 * A WinForms scrollable control for video playback that hands decoding, rendering, seeking and
 * capture to a PlayerWrapper created in its constructor, and itself handles zoom, scrolling,
 * split-line dragging in compare mode and looping within a selection. A 200 ms UI timer, started
 * by Open and stopped by Close, polls position and end of stream, keeps playback inside
 * SelectionStart and SelectionEnd, mutes audio while the frame rate lags, and raises
 * PositionChanged and EndOfStream. Layout, zoom and scroll changes all feed into ResizeRenderRect
 * or ScrollRenderRect, which set the wrapper's RenderRect and SelectionRect in client pixels.
 * Seeks are usually followed by WaitForProcessing, which pumps messages until Stats reports that
 * processing has finished. Reprocess events from the wrapper are raised again, and when
 * reprocessing stops the control checks for a new video size and adjusts zoom.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using DraneNia.Core;
using System.Threading;
using static DraneNia.Core.Common;
using System.Runtime.CompilerServices;

namespace DraneNia.Player
{
	/// <summary>
	/// Summary description for Player.
	/// </summary>
	public class Player : ScrollableControl
	{
        /// <summary>
        /// Bounds used only by ZoomIn and ZoomOut; assigning Zoom directly or calling FitWindow
        /// does not clamp to them.
        /// </summary>
        public const double maxZoom = 8.0;
		public const double minZoom = 0.4;
        /// <summary>
        /// Copied to the wrapper only inside Open, so a change takes effect on the next Open.
        /// </summary>
        public int CUDADeviceId = 0;
		/// <summary>
		/// When true, ResizeRenderRect lowers zoom to the fit-to-window value whenever the current
		/// zoom is larger.
		/// </summary>
		public bool LimitZoomToWindow = false;
		/// <summary>
		/// Selection bounds in the same units as Position; a SelectionEnd of 0 means no end bound,
		/// because the tick handler and Play test the end only when it is nonzero.
		/// </summary>
		public double SelectionStart = 0;
		public double SelectionEnd = 0;
        /// <summary>
        /// When true, SetCursor works out a cursor but does not assign it; OnMouseDown still shows
        /// the closed hand when the split line is grabbed.
        /// </summary>
        public bool CaptureCursor = false;
 
		private System.Windows.Forms.Timer tmrCallbacks;
        /// <summary>
        /// Horizontal pixel distance from the split line within which a press grabs it and the
        /// open-hand cursor appears.
        /// </summary>
        private const int _drag_space = 20;

		private PlayerWrapper playerWrapper = null;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Backing field that Open, ResizeRenderRect, OnLayout and CheckVideoSizeChanged write
		/// directly to skip the setter's resize; they raise ZoomChanged themselves where needed.
		/// </summary>
		private double zoom = 1.0;
        /// <summary>
        /// Gates only the mouse-move update of the line position; a press near the line still
        /// starts a split-line drag.
        /// </summary>
        public bool SplitLineActive = true;
        public bool ProcessMouseWheel = true;
        /// <summary>
        /// When false, CheckVideoSizeChanged returns at once and size changes after reprocessing
        /// are ignored.
        /// </summary>
        public bool AutoResizeVideo = true;

        public event System.EventHandler PositionChanged;
		public event System.EventHandler ZoomChanged;
		public event System.EventHandler CompareModeChanged;
		public event System.EventHandler PlayerShown;
		public event System.EventHandler PlayerHidden;
		public event System.EventHandler EndOfStream;
		public event System.EventHandler RecordingHandler;
		public event System.EventHandler ReprocessStarted;
        public event System.EventHandler ReprocessStopped;
        public event ReprocessErrorEventHandler ReprocessError;
		public event System.EventHandler EndPaint;
        public event VideoSizeChangedEventHandler VideoSizeChanged;

		/// <summary>
		/// Optional cursors for the split line; when left null, the default or hand cursor stays in
		/// place.
		/// </summary>
		public System.Windows.Forms.Cursor CursorOpenHand;
		public System.Windows.Forms.Cursor CursorClosedHand;

		/// <summary>
		/// Last requested volume, restored when the frame rate recovers after the tick handler
		/// muted audio.
		/// </summary>
		private int _volume = 100;

		/// <summary>
		/// Last position and end-of-stream values seen by the tick handler, so each change is
		/// handled once.
		/// </summary>
		private double _lastPos = 0;
		private bool _lastEos = false;
		private DateTime dateModified = new DateTime();
		private bool _loop = false;
		/// <summary>
		/// Set by FitWindow so that OnLayout recomputes zoom on every resize; cleared by ZoomIn,
		/// ZoomOut and SetFilterConfig.
		/// </summary>
		private bool _fitWindow = false;
		// rotation
		private int _rotateAngle = 0;
		// prevent resize loop
		private bool _inResize = false;
		// splitline drag
		private bool _splitLineDrag = false;
		// scroll drag
		private bool _mouseScrollDrag = false;
		/// <summary>
		/// Screen position of the cursor and ScrollPosition captured at mouse down; a scroll drag
		/// offsets from these.
		/// </summary>
		private Point _ptDown = new Point();
		private Point _scrollPosition = new Point();
		// muted state
		private bool _volumeMuted = false;
		// frame locked
		private bool _lockFrame = false;
		// recording
		private bool _recording = false;
		// selected rect
		private System.Drawing.Rectangle _selectionRect = System.Drawing.Rectangle.Empty;
		// frame override size
		private System.Drawing.Size _frameOverrideSize = System.Drawing.Size.Empty;
		// thread lock video size
		private object _videoSizeLock = new object();
		// old video size
		private System.Drawing.Size _oldVideoSize = System.Drawing.Size.Empty;
		// resize pending
		private bool _resizePending = false;

		public Player()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// our custom initialize
			InitializePlayerWrapper();

			// Opaque with AllPaintingInWmPaint skips background erasing, so the wrapper's repaint
			// in OnPaint draws the whole area; Selectable lets OnClick take focus.
			SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.Selectable, true);

			// The wrapper is told to Destroy when the window handle goes away.
			this.HandleDestroyed+= new EventHandler(Player_HandleDestroyed);

			// In components, so Dispose stops it even when no Close came before.
			tmrCallbacks = new System.Windows.Forms.Timer(components);
            // Position and end-of-stream polling every 200 ms; the timer stays off until Open
            // succeeds.
            tmrCallbacks.Interval = 200;
			tmrCallbacks.Tick += new System.EventHandler(this.tmrCallbacks_Tick);
		}

		public PlayerWrapper PlayerWrapper
		{
			get
			{
				return playerWrapper;
			}
		}

		/// <summary>
		/// Adds the native horizontal and vertical scroll bar styles to the window, which
		/// ResizeRenderRect then shows or hides through HScroll and VScroll.
		/// </summary>
		protected override CreateParams CreateParams
		{
			get
			{
				const int WS_HSCROLL = 0x00100000;
				const int WS_VSCROLL = 0x00200000;

				CreateParams cp = base.CreateParams;
				cp.Style |= WS_HSCROLL | WS_VSCROLL;

				return cp;
			}
		}

		private void InitializePlayerWrapper()
		{
			// The wrapper gets this control as its host and the same grey that InitializeComponent
			// sets as BackColor.
			playerWrapper = new PlayerWrapper(this);
			playerWrapper.BackColor = Color.FromArgb(200, 200, 200);

			playerWrapper.ReprocessStarted+=new EventHandler(playerWrapper_ReprocessStarted);
			playerWrapper.ReprocessStopped+=new EventHandler(playerWrapper_ReprocessStopped);
			playerWrapper.ReprocessError+=new ReprocessErrorEventHandler(playerWrapper_ReprocessError);

            playerWrapper.EndPaint += new EventHandler(playerWrapper_EndPaint);
		}

        private void playerWrapper_EndPaint(object sender, EventArgs e)
        {
            if(EndPaint != null)
                EndPaint(sender, e);
        }

		/// <summary>
		/// Skipped while the wrapper is processing, so a seek in progress, including one made by
		/// this handler, is not judged against the selection.
		/// </summary>
		private void tmrCallbacks_Tick(object sender, EventArgs e)
		{
			if (Processing)
				return;

			if( _lastPos != Position )
			{
				_lastPos = Position;
                // Past a nonzero SelectionEnd: when looping and playing, restart from
                // SelectionStart once processing settles; otherwise pause and raise EndOfStream
                // synchronously through Invoke.
                if( playerWrapper.GetPosition() > SelectionEnd && SelectionEnd != 0 )
				{
					if (Loop && playerWrapper.Playing)
					{
						playerWrapper.Seek(SelectionStart);
						WaitForProcessing();
						playerWrapper.Play();
					}
					else
					{
						playerWrapper.Pause();
						if( EndOfStream != null )
							Invoke( EndOfStream, new object[] {this, null} );
					}
				}

                // Hysteresis on the frame rate: below 85% mutes and above 95% unmutes, so at 90%
                // the current muted state is kept.
                if (Playing )
                {
                    if (Stats.FrameratePercent < 85.0)
                    {
                        playerWrapper.SetVolume(0);
                        _volumeMuted = true;
                    }
                    else if (Stats.FrameratePercent > 95.0 && _volumeMuted)
                    {
                        playerWrapper.SetVolume(_volume);
                        _volumeMuted = false;
                    }
                }
				OnPositionChanged();
            }

			// Acts only when EOS changes, and only on its rising edge, with the same loop-or-pause
			// choice as the selection end.
			if( _lastEos != EOS )
			{
				_lastEos = EOS;
                if( EOS == true )
				{
					if (Loop && playerWrapper.Playing)
					{
						playerWrapper.Seek(SelectionStart);	// Ignore branch and go to beginning
						WaitForProcessing();
						playerWrapper.Play();
					}
					else
					{
						playerWrapper.Pause();
						if( EndOfStream != null )
							Invoke( EndOfStream, new object[] {this, null} );
					}
				}
			}
		}

		// From Control
		protected override void OnPaint(PaintEventArgs pe)
		{
			// The wrapper draws the whole client area; base OnPaint is not called, so the Paint
			// event is not raised.
			playerWrapper.Repaint();
		}

		// EO From Control

		// Added to handle the destroy method
		private void Player_HandleDestroyed(object sender, EventArgs e)
		{
			playerWrapper.Destroy();
		}

		// From Control
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel (e);

			if(ProcessMouseWheel == false) return;
			// Only the Control key by itself selects seeking by one second; any other combination,
			// including none, zooms.
			if(ModifierKeys != Keys.Control)
			{
				if( e.Delta < 0 )
					ZoomOut();
				else
					ZoomIn();
			}
			else
			{
				if( e.Delta < 0 )
					Rewind();
				else
					Forward();
			}
		}
		// EO From Control

		public void ZoomOut()
		{
            if (Zoom > minZoom)
			{
				_fitWindow = false;
                // Rounds to one decimal and then steps down 0.1, e.g. 1.37 gives (int)(14.2)=14,
                // so 1.4 then 1.3; 0.45 gives 0.5 then 0.4, held at minZoom.
                Zoom = Math.Min(maxZoom, Math.Max(minZoom, (((int)(Zoom * 10 + 0.5) / 10.0) - 0.1)));
			}
		}

		public void ZoomIn()
		{
            if (Zoom < maxZoom)
			{
				_fitWindow = false;
                // The same rounding steps up, e.g. 1.37 becomes 1.4 and then 1.5, capped at
                // maxZoom.
                Zoom = Math.Max(minZoom, Math.Min(maxZoom, (((int)(Zoom * 10 + 0.5) / 10.0) + 0.1)));
			}
		}

		public override Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				base.BackColor = value;
				// InitializeComponent sets BackColor before the wrapper exists, hence the null
				// check.
				if( playerWrapper != null )
					playerWrapper.BackColor = value;
			}
		}

        public DateTime DateModified
        {
            get
            {
                return dateModified;
            }
        }

		/// <summary>
		/// Does nothing in the designer. After a successful open, it chooses a starting zoom from
		/// the video size and the control's outer Size and turns the timer back on.
		/// </summary>
		public void Open(string fileName, string pchainPath, QualitySettings settings)
		{
			if(DesignMode)
				return;

            playerWrapper.CUDADeviceId = CUDADeviceId;
			playerWrapper.Open(fileName, pchainPath, settings);
			if(playerWrapper.Opened)
			{
				// keep original size if possible else fit inside
				double zoomDefault = CalcZoom(MediaInfo.Video.Size, this.Size);
				// Fit ratios above 2 become 2 and ratios in (1, 2] become 1, e.g. 640x360 in
				// 1920x1080 gives 3, then 2.0; in 960x540 it gives 1.5, then 1.0; ratios of 1 or
				// less are kept.
				if (zoomDefault > 2.0)
				{
					// limit auto zoom
					zoomDefault = 2.0;
				}
				else if(zoomDefault > 1.0)
				{
					zoomDefault = 1.0;
				}

				// Written to the field, so no resize or ZoomChanged happens here.
				zoom = zoomDefault;

				// Re enable callback timer
				tmrCallbacks.Enabled = true;
                try
                {
                    FileInfo fi = new FileInfo(fileName);
                    // DateModified takes the file's last write time, or the current time if the
                    // file info cannot be read.
                    dateModified = fi.LastWriteTime;
                }
                catch (Exception)
				{
					// Date null force refresh every time
					dateModified = DateTime.Now;
				}
			}
		}

		internal void ShowPlayer()
		{	
			// Resets the split line to 0 and leaves compare mode, which raises CompareModeChanged.
			// Only when hidden does it show the control, prepare any secondary render target and
			// resize; PlayerShown is raised on every call.
			WaitForProcessing();

            playerWrapper.LinePosition = 0;
            CompareMode = false;

            if (!Visible)
            {
                playerWrapper.BackColor = this.BackColor;
                Visible = true;

                if (playerWrapper.SecondaryPlayer != null)
                {
                    playerWrapper.SetBackColor(Color.Black, RenderTarget.Secondary);
                    // The secondary target fills its control's client rectangle on a black
                    // background.
                    playerWrapper.SetRenderRect(SecondaryPlayer.ClientRectangle, RenderTarget.Secondary);
                }

                ResizeRenderRect();
            }

			if(PlayerShown != null)
				PlayerShown(this, null);
		}

        /// <summary>
		/// This function stops the player and closes the playback file (Does not relase the DSS
		/// objects)
		/// </summary>
		/// <remarks>
		/// This function stops the player and closes the playback file (Does not relase the DSS
		/// objects)
		/// </remarks>
		public void Close(bool hidePlayer)
		{
			// Turn off callback timer
			tmrCallbacks.Enabled = false;

			// The timer is turned off first so no tick polls the wrapper while it waits and
			// closes.
			WaitForProcessing();

			playerWrapper.Close();
			
			if( hidePlayer )
			{
				Visible = false;
				if(PlayerHidden != null)
					PlayerHidden(this, null);
			}
		}

		public void Play()
		{
			// Restarts from SelectionStart when the position is before it, past a nonzero
			// SelectionEnd, or at end of stream; otherwise playback resumes where it is.
			if (playerWrapper.GetPosition() < SelectionStart || (SelectionEnd != 0 && playerWrapper.GetPosition() > SelectionEnd) || playerWrapper.GetEOS())
			{
				//Play frm the starting point
				Seek(SelectionStart);
				WaitForProcessing();
			}
			playerWrapper.Play();			
		}

		/// <summary>
		/// Wait until the processing is done. Use with caution!
		/// </summary>
		public void WaitForProcessing()
		{
			while (Processing)
			{	// Keep the UI responsive while waiting
				// Pumping messages lets mouse, paint and timer handlers run re-entrantly during
				// the wait; there is no timeout, so the loop runs for as long as Processing is
				// true.
				Application.DoEvents();
                Thread.Sleep(10);
			}
		}

		public void Pause()
		{
            playerWrapper.Pause();
		}

        public bool Loop
        {
            get
            {
                return _loop;
            }
            set
            {
                _loop = value;
            }
        }

        public void FitWindow()
        {
            _fitWindow = true;
            // Goes through the Zoom setter, so the render rect is resized and ZoomChanged is
            // raised.
            Zoom = CalcFitWindowZoom();
        }

		public double Zoom 
		{
			get 
			{
				return zoom;
			}
			set 
			{
				// Not clamped; resizes only while Visible and raises ZoomChanged on every set,
				// even when the value is unchanged.
				zoom = value;
				if( Visible )
				{
					ResizeRenderRect();
				}
				if( ZoomChanged != null ) 
					ZoomChanged(this, null);
			}
		}

        public PointF OriginalZoom
        {
            get
            {
                Size vidsize = VideoSize;
                if (vidsize.IsEmpty)
                {
                    return new PointF((float)zoom, (float)zoom);
                }
                else
                {
                    // Turns the zoom on the current video size into a zoom on the source size, per
                    // axis, e.g. zoom 1 with a 960x540 video from a 1920x1080 source gives 0.5,
                    // 0.5.
                    return new PointF((float)zoom * VideoSize.Width / OriginalVideoSize.Width, (float)zoom * VideoSize.Height / OriginalVideoSize.Height);
                }
            }
        }

        public Size OriginalVideoSize
        {
            get
            {
                // A rotation of 90 or 270, stored by SetFilterConfig, swaps the source width and
                // height.
                if (_rotateAngle == 90 || _rotateAngle == 270)
                {
                    return new Size(MediaInfo.Video.Height, MediaInfo.Video.Width);
                }
                else
                {
                    return MediaInfo.Video.Size;
                }
            }
        }

        public bool SplitLineDrag
        {
            get
            {
                return _splitLineDrag;
            }
        }

		public void Forward()
		{
			//Jump ahead by 1 sec
            double jump = 1.0;
            // Seeks only if one second ahead is still before the duration; otherwise Forward does
            // nothing.
            if (playerWrapper.GetPosition() + jump < MediaInfo.Format.duration)
			{
                playerWrapper.Seek(playerWrapper.GetPosition() + jump);
			}
		}

		public void Rewind()
		{
            double jump = 1.0;
            // Rewind clamps to 0 instead of skipping, unlike Forward at the end.
            if (playerWrapper.GetPosition() - jump < 0)
			{
                playerWrapper.Seek(0);
			}
			else
			{
                playerWrapper.Seek(playerWrapper.GetPosition() - jump);
			}
		}

        public void ResizeRenderRect()
        {
            // Re-entrant calls made while a resize is under way return at once, and nothing
            // happens until a file is open.
            if (!playerWrapper.Opened || _inResize)
            {
                return;
            }
            _inResize = true;

            // limit zoom to clientsize
            bool zoomchanged = false;
            double minZoomToFit = CalcFitWindowZoom();
            if (LimitZoomToWindow && minZoomToFit < zoom)
            {
                zoom = minZoomToFit;
                zoomchanged = true;
            }

            // Falls back to the source size when VideoSize is empty.
            Size vidsize = VideoSize == System.Drawing.Size.Empty ? MediaInfo.Video.Size : VideoSize;
            if (!vidsize.IsEmpty && !Size.IsEmpty)
            {
                Rectangle client = new Rectangle(0, 0, ClientSize.Width, ClientSize.Height);
                Rectangle render = new Rectangle();
                // Rounded to whole pixels, e.g. 1920 at zoom 0.5 gives (int)(960.5) = 960.
                render.Width = (int)(vidsize.Width * zoom + 0.5);
                render.Height = (int)(vidsize.Height * zoom + 0.5);

                // compensate for scrollbar changes
                Point scrolloffset = new Point(HScroll.Value, VScroll.Value);
                Rectangle oldrender = playerWrapper.RenderRect;

                // adjust renderrect
                if (render.Width <= ClientSize.Width)
                {
                    HScroll.Visible = false;
                    // A video smaller than the client is centred, e.g. client 1000 and render 800
                    // give X = 100.
                    render.X = (ClientSize.Width - render.Width) / 2;
                }
                else
                {
                    HScroll.SetInfo(render.Width, client.Width);
                    HScroll.Visible = true;
                    // Scales the scroll offset about the client centre so the same video point
                    // stays in the middle, e.g. client 800, old width 1600, new 3200, offset 400:
                    // (400+400)*3200/1600 - 400 = 1200.
                    if (oldrender.Width != 0)
                    {
                        scrolloffset.X += ClientSize.Width / 2;
                        scrolloffset.X = scrolloffset.X * render.Width / oldrender.Width;
                        scrolloffset.X -= ClientSize.Width / 2;
                        HScroll.Value = scrolloffset.X;
                        render.X = -HScroll.Value;
                    }
                }
                if (render.Height <= ClientSize.Height)
                {
                    VScroll.Visible = false;
                    render.Y = (ClientSize.Height - render.Height) / 2;
                }
                else
                {
                    VScroll.SetInfo(render.Height, client.Height);
                    VScroll.Visible = true;
                    // The vertical offset is kept the same way, using the old render rect when one
                    // exists.
                    if (oldrender.Width != 0)
                    {
                        scrolloffset.Y += ClientSize.Height / 2;
                        scrolloffset.Y = scrolloffset.Y * render.Height / oldrender.Height;
                        scrolloffset.Y -= ClientSize.Height / 2;
                        VScroll.Value = scrolloffset.Y;
                        render.Y = -VScroll.Value;
                    }
                }
                playerWrapper.RenderRect = new Rectangle(render.Location, render.Size);
                // The selection is mapped again because the render origin and scale may have
                // changed.
                playerWrapper.SelectionRect = RectangleToClientRect(_selectionRect);
                Invalidate();
            }

            // ZoomChanged is raised here only when LimitZoomToWindow lowered the zoom, since that
            // change bypassed the setter.
            if (zoomchanged && ZoomChanged != null)
                ZoomChanged(this, null);

            _inResize = false;
        }

        private Rectangle RectangleToClientRect(Rectangle rectangle)
        {
            // Maps a rectangle in video pixels to client pixels by scaling by Zoom and adding the
            // render origin, e.g. origin (100,50), zoom 2, rect (10,20,30,40) gives
            // (120,90,60,80).
            System.Drawing.PointF zoomRatio = new PointF((float)Zoom, (float)Zoom);
            Rectangle newRect;
            newRect = new Rectangle();
            newRect.X = RenderRect.Left + (int)(rectangle.Left * zoomRatio.X);
            newRect.Y = RenderRect.Top + (int)(rectangle.Top * zoomRatio.Y);
            newRect.Width = (int)(rectangle.Width * zoomRatio.X);
            newRect.Height = (int)(rectangle.Height * zoomRatio.Y);
            return newRect;
        }

        private double CalcFitWindowZoom()
        {
            Size videoSize = VideoSize;
            if (videoSize.IsEmpty)
            {
                return 1.0;
            }
            // Padding reduces the available size; the left and top offsets matter only through
            // that size.
            Rectangle client = new Rectangle(this.Padding.Left, this.Padding.Top, ClientSize.Width - this.Padding.Left - this.Padding.Right, ClientSize.Height - this.Padding.Top - this.Padding.Bottom);
            return CalcZoom(videoSize, client.Size);
        }

        /// <summary>
        /// Picks the smaller axis ratio so the whole video fits, e.g. 1920x1080 into 960x720 gives
        /// min(0.5, 0.667) = 0.5; an empty size on either side gives 1.0.
        /// </summary>
        public double CalcZoom(System.Drawing.Size videoSize, System.Drawing.Size clientSize)
        {
            if (videoSize.IsEmpty) return 1.0;
            if (clientSize.IsEmpty) return 1.0;

            double zoomX = (double)clientSize.Width / (double)videoSize.Width;
            double zoomY = (double)clientSize.Height / (double)videoSize.Height;

            // use smaller zoom
            return (zoomX < zoomY) ? zoomX : zoomY;
        }

        // From Control
		protected override void OnMouseMove(MouseEventArgs e)
		{
			SetCursor(e.Location);

			// move playerWrapper splitter
			if (playerWrapper.CompareMode && _splitLineDrag && SplitLineActive)
			{
                // The split line follows the mouse only while it stays at least 2 pixels inside
                // the render rect.
                if (e.X >= playerWrapper.RenderRect.Left + 2)
                {
                    if(e.X <= playerWrapper.RenderRect.Right - 2)
                    {
                        playerWrapper.LinePosition = e.X;
                    }
                }
			}
			// move scroll position
			if (_mouseScrollDrag && MouseScroll)
			{
				// Uses screen coordinates so that moving the content does not shift the drag
				// reference; dragging right lowers ScrollPosition, so the image follows the
				// cursor.
				System.Drawing.Point screenPos = Cursor.Position;
				ScrollPosition = new System.Drawing.Point(_scrollPosition.X - (screenPos.X - _ptDown.X), _scrollPosition.Y - (screenPos.Y - _ptDown.Y));
			}

			base.OnMouseMove (e);
		}

		public void SetCursor(Point Location)
		{
			// Later checks override earlier ones: default, then hand when scroll bars show and
			// MouseScroll is on, then open hand near the split line, then closed hand while
			// dragging it.
			Cursor cur = Cursors.Default;
			if (HScroll.Visible || VScroll.Visible)
			{
				if (MouseScroll)
				{
					cur = Cursors.Hand;
				}
			}

			// detect splitter selection
			if( _splitLineDrag == false )
			{
				if (playerWrapper.CompareMode
					&& (Math.Abs(playerWrapper.LinePosition - Location.X) < _drag_space)
					&& CursorOpenHand!=null)
				{
					cur = CursorOpenHand;
				}
			}
			else // Always show when draging even if capture is on
			{
				// select the closed hand cursor
				if (CursorOpenHand != null)
				{
					cur = CursorClosedHand;
				}
			}

			// optional capture cursor
			if (CaptureCursor == false)
			{
				Cursor = cur;
			}
		}

		protected override void OnClick(EventArgs e)
		{
			// always get keyboard focus onclick
			Focus();
			base.OnClick (e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Records the press in screen coordinates for the scroll drag in OnMouseMove.
			_ptDown = Cursor.Position;

			// check if splitter grabbed
			if (playerWrapper.CompareMode && Math.Abs(playerWrapper.LinePosition - e.X) < _drag_space)
			{
				// set the cursor always even if capture is on
				if (CursorClosedHand != null)
				{
					Cursor = CursorClosedHand;
				}
				_splitLineDrag = true;
			}
			if (MouseScroll && !_splitLineDrag)
			{
				_scrollPosition = ScrollPosition;
				_mouseScrollDrag = true;
			}
			
			base.OnMouseDown (e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			// Releasing any button ends both kinds of drag.
			_splitLineDrag = false;
			_mouseScrollDrag = false;
			base.OnMouseUp (e);
		}
		// EO from Control

		private void OnPositionChanged()
		{
			if( PositionChanged != null )
				PositionChanged( this, new System.EventArgs() );
		}

		public void StepBack()
		{
            // Seeks back by half a frame duration, e.g. 0.02 s at 25 fps. If the position has not
            // moved before the start, it seeks again from the current position with the jump
            // growing by half a frame each time, for at most 20 further seeks.
            if (playerWrapper.GetPosition() > 0)
			{
				double jump = 0.5;
                double currPos = playerWrapper.GetPosition();
				Seek( playerWrapper.GetPosition() - jump / MediaInfo.Video.frameRate);	// jump16 h246 field
				WaitForProcessing();
				while( playerWrapper.GetPosition() >= currPos )		// H246 field is not always at even boundries
				{
					if(jump > 10.0)
						break; // Break for no reason but to not hang

					jump += 0.5;
					Seek( playerWrapper.GetPosition() - jump / MediaInfo.Video.frameRate);
					WaitForProcessing();
				}
			}
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			// Only layout of this control itself triggers a reset and resize.
			if (e.AffectedControl == this)
			{
				if (playerWrapper.Opened)
				{
					playerWrapper.RequestReset();
					ResizeRenderRect();
				}
				// auto zoom on window change
				if (_fitWindow)
				{
					zoom = CalcFitWindowZoom();
					if (ZoomChanged != null)
					{
						ZoomChanged(this, null);
					}
				}
			}
			base.OnLayout (e);
		}

        public bool Processing
        {
            get
            {
                // check if busy
                return Stats.inProcessing;
            }
        }

		private void playerWrapper_ReprocessStarted(object sender, EventArgs e)
		{
			if(ReprocessStarted != null)
				ReprocessStarted(sender, e);
		}

		/// <summary>
		/// Checks the video size before forwarding, so listeners see the updated zoom.
		/// </summary>
		private void playerWrapper_ReprocessStopped(object sender, EventArgs e)
		{
			CheckVideoSizeChanged();

			if(ReprocessStopped != null)
				ReprocessStopped(sender, e);
		}

		private void playerWrapper_ReprocessError(object sender, ReprocessErrorEventArgs e)
		{
			if(ReprocessError != null)
				ReprocessError(sender, e);
		}

		private void CheckVideoSizeChanged()
		{
            // Nothing to do when auto resize is off, the frame is locked, or the size is unchanged
            // with no resize pending.
            if (!AutoResizeVideo || LockFrame || (_oldVideoSize == VideoSize && !_resizePending))
			{
                return;
            }

            // A pending resize, set by a rotation change or through ResizePending, runs a full
            // ResizeRenderRect.
            if (_resizePending)
            {
                ResizeRenderRect();
                Invalidate();
                _resizePending = false;
            }
            else
            {
                // new video size update zoom ratio
                double fitZoomRate = CalcZoom(VideoSize, this.playerWrapper.RenderRect.Size);
                if (fitZoomRate != zoom)
                {
                    zoom = fitZoomRate;
                    if (ZoomChanged != null)
                        ZoomChanged(this, null);
                }
            }

            if (VideoSizeChanged != null)
            {
                // Listeners get the previous size; the current one is read from VideoSize.
                VideoSizeChanged(this, new VideoSizeChangedEventArgs(_oldVideoSize));
            }
            _oldVideoSize = VideoSize;
		}

		public int Volume
		{
			get
			{
				return _volume;
			}
			set
			{
				// Applied to the wrapper and stored; muting by the tick handler leaves the stored
				// value alone, so it can be restored.
				playerWrapper.SetVolume(value);
				_volume = value;
			}
		}

        public bool CompareMode
        {
            get
            {
                return playerWrapper.CompareMode;
            }
            set
            {
                playerWrapper.CompareMode = value;
                if (CompareModeChanged != null)
                    CompareModeChanged(this, null);
            }
        }

        public bool SwitchMode
        {
            get
            {
                return playerWrapper.SwitchMode;
            }
            set
            {
                playerWrapper.SwitchMode = value;
                // Raises the same CompareModeChanged event as CompareMode.
                if (CompareModeChanged != null)
                    CompareModeChanged(this, null);
            }
        }

        public MediaInfo MediaInfo
        {
            get
            {
                return playerWrapper.GetMediaInfo();
            }
        }

		public PlaybackStats Stats
		{
			get
			{
				return playerWrapper.GetPlaybackStats();
			}
		}

        public double Position
        {
            get
            {
                return playerWrapper.GetPosition();
            }
        }

		public void Seek(double timeStamp)
		{
			playerWrapper.Seek(timeStamp);
		}

        public bool EOS
        {
            get
            {
                return playerWrapper.GetEOS();
            }
        }

        public bool Playing
        {
            get
            {
                return playerWrapper.Playing;
            }
        }

        public bool Opened
        {
            get
            {
                return playerWrapper.Opened;
            }
        }

        public Size VideoSize
        {
            get
            {
                // thread sync
                lock (_videoSizeLock)
                {
                    // Under a lock; a size given to RenderImages takes precedence until LockFrame
                    // is set to false.
                    if (_frameOverrideSize.IsEmpty)
                    {
                        return playerWrapper.GetVideoSize();
                    }
                    return _frameOverrideSize;
                }
            }
        }

        public Rectangle RenderRect
        {
            get
            {
                return playerWrapper.RenderRect;
            }
            set
            {
                playerWrapper.RenderRect = value;
            }
        }

        public System.Drawing.Rectangle SelectionRect
        {
            get
            {
                return _selectionRect;
            }
            set
            {
                // Stored in video pixels and handed to the wrapper in client pixels.
                _selectionRect = value;
                playerWrapper.SelectionRect = RectangleToClientRect(_selectionRect);
            }
        }

        public Control SecondaryPlayer
        {
            get
            {
                return playerWrapper.SecondaryPlayer;
            }
            set
            {
                playerWrapper.SecondaryPlayer = value;
            }
        }

		public void Snapshot(string fileName, int width, int height, bool enhanced)
		{
			playerWrapper.Snapshot(fileName, width, height, enhanced);
		}

		protected override void OnScrollChanged(EventArgs e)
		{
			// Only moves the render origin for axes whose scroll bar is visible; the size is left
			// alone.
			ScrollRenderRect();
			base.OnScrollChanged (e);
		}

		private void ScrollRenderRect()
		{
			if (Opened)
			{
				Rectangle render = playerWrapper.RenderRect;
				if (HScroll.Visible)
				{
					render.X = -HScroll.Value;
				}
				if (VScroll.Visible)
				{
					render.Y = -VScroll.Value;
				}
				playerWrapper.RenderRect = render;
				playerWrapper.SelectionRect = RectangleToClientRect(_selectionRect);
				Invalidate();
			}
		}

		public void RenderImages(string origFileName, string enhFileName, System.Drawing.Size frameSize)
		{
			// Sets the override size and the lock before the wrapper renders, so VideoSize reports
			// frameSize and CheckVideoSizeChanged returns at once.
			_frameOverrideSize = frameSize;
			_lockFrame = true;
			playerWrapper.RenderImages(origFileName, enhFileName, frameSize);
		}

		public bool LockFrame
		{
			get
			{
				return _lockFrame;
			}
			set
			{
				_lockFrame = value;
				playerWrapper.LockFrame(value);
				// force resize
				if (!value)
				{
					_frameOverrideSize = System.Drawing.Size.Empty;
				}
			}
		}

		public void StepForward()
		{
			// Raises the reprocess events itself around the step, with this control as sender.
			if (ReprocessStarted != null)
			{
				ReprocessStarted(this, null);
			}
			playerWrapper.StepForward();
			if (ReprocessStopped != null)
			{
				ReprocessStopped(this, null);
			}
		}

		public bool Recording
		{
			get
			{
				return _recording;
			}
			// Private; each assignment raises RecordingHandler, even when the value is unchanged.
			private set
			{
				_recording = value;
				if (RecordingHandler != null)
				{
					RecordingHandler(this, new EventArgs());
				}
			}
		}

		public void StartCapture(string outputFileNameO, string outputFileNameE, QualitySettings settings)
		{
			Recording = true;

			// The timer is off while the wrapper's capture is set up, so no tick polls during the
			// change.
			tmrCallbacks.Enabled = false;
			settings.captureWidth = MediaInfo.Video.Width;
			settings.captureHeight = MediaInfo.Video.Height;
			// Frame duration in 100 ns units, e.g. 25 fps gives 400000 and 29.97 fps gives 333667
			// after truncation.
			settings.captureTimePerFrame = (long)(10000000.0 / MediaInfo.Video.frameRate); // 100ns format
			playerWrapper.SetCapture(outputFileNameO, outputFileNameE, ref settings);
			tmrCallbacks.Enabled = true;
		}

		public void StopCapture()
		{
			tmrCallbacks.Enabled = false;
			// Capture parameters are rebuilt from the source as in StartCapture; Recording is
			// cleared only after the timer is running again.
			QualitySettings settings = new QualitySettings();
			settings.captureWidth = MediaInfo.Video.Width;
			settings.captureHeight = MediaInfo.Video.Height;
			settings.captureTimePerFrame = (long)(10000000.0 / MediaInfo.Video.frameRate);
			playerWrapper.SetCapture("", "", ref settings);
			tmrCallbacks.Enabled = true;
			Recording = false;
		}

		internal bool HasCrossbar()
		{
			return playerWrapper.HasCrossbar();
		}

		internal void ShowCrossbarDialog()
		{
			playerWrapper.ShowCrossbarDialog();
		}

		internal void ReadMediaInfoExt()
		{
			playerWrapper.ReadMediaInfoExt();
		}

		internal FilterConfig GetFilterConfig()
		{
			return playerWrapper.GetFilterConfig();
		}

        public bool ResizePending
        {
            get
            {
                return _resizePending;
            }
            set
            {
                // Lets callers force a full ResizeRenderRect on the next ReprocessStopped.
                _resizePending = value;
            }
        }

		internal void SetFilterConfig(FilterConfig filterConfig, int rotateAngle, Rectangle rectangle, StreamType streamType)
		{
            // A rotation change marks a resize as pending for CheckVideoSizeChanged; the angle is
            // kept here only for OriginalVideoSize and is not passed to the wrapper.
            if(rotateAngle != _rotateAngle)
            {
                _resizePending = true;
            }
			_rotateAngle = rotateAngle;
			// turn off fitwindow on pparam change 
			_fitWindow = false;
			playerWrapper.SetFilterConfig(filterConfig, rectangle, streamType);
		}

		internal string getParam(string filterName, string paramName)
		{
			return playerWrapper.getParam(filterName, paramName);
		}

		internal int getCUDADevice()
		{
			return playerWrapper.getCUDADevice();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container holds the callback timer, so disposing it stops the timer;
			// the wrapper is released through HandleDestroyed instead.
			if( disposing )
			{
				if(components != null)
				{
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
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.SuspendLayout();
			//
			// Player
			//
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(200)), ((System.Byte)(200))); 
			this.ForeColor = System.Drawing.Color.White;
			this.Name = "Player";
			this.ResumeLayout(false);
			ldr.g.load_resources(this);
		}
		#endregion

	}

	/// <summary>
	/// Carries the video size from before the change.
	/// </summary>
	public class VideoSizeChangedEventArgs : EventArgs
	{
		public Size oldVideoSize;

		public VideoSizeChangedEventArgs(Size oldVideoSize)
		{
			this.oldVideoSize = oldVideoSize;
		}
	}

	/// <summary>
	/// Carries the processing status from the wrapper's error event unchanged.
	/// </summary>
	public class ReprocessErrorEventArgs : EventArgs
	{
		public ProcessingStatus status;

		public ReprocessErrorEventArgs(ProcessingStatus st)
		{
			status = st;
		}
	}
}
