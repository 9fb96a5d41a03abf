using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;

using DrareLio.Core;

namespace DrareLio.Player
{
	/// <summary>
	/// Summary description for VMRPlayer.
	/// </summary>
	public class VMRPlayer : DrareLio.Core.EmbeddedPlayer
	{
		#region Private members
		/// <summary>
		/// Zero until the first Open creates the native player. Destroy sets it back to zero, so
		/// the next Open creates a new one.
		/// </summary>
		IntPtr  _hPlayer = new IntPtr(0);
		System.Timers.Timer tmrCallbacks;
		double _lastPos;
		bool _lastEos;
		/// <summary>
		/// Last primary render rect passed to SetRenderRect. The selection and compare-line
		/// positions are computed against it.
		/// </summary>
		Rectangle _dstRect;
		Rectangle _selectionRect;
		int _volume;
		Color _backColor = Color.Black;
		bool _compareMode;
		bool _playing = false;
		Control _secondaryPlayer;
		bool _opened = false;
		/// <summary>
		/// Compare line position as a fraction of the render rect width, so the line keeps its
		/// relative place when the rect changes.
		/// </summary>
		float _lineX;
		string _name = "";
		bool _hasSecondaryPlayer = false;
		System.ComponentModel.IContainer components;
		#endregion


		#region Construction

		public VMRPlayer()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Opaque with all painting in WM_PAINT skips background erasing, so the native library
			// alone draws the client area.
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.Opaque | ControlStyles.AllPaintingInWmPaint, true);

			tmrCallbacks = new System.Timers.Timer();
			// Position and end of stream are polled every 200 ms, five times a second.
			tmrCallbacks.Interval = 200;
			// Elapsed is marshalled onto the UI thread, so a tick never runs while Close or Destroy
			// does; a tick queued before them finds the file closed and does nothing.
			tmrCallbacks.SynchronizingObject = this;
			tmrCallbacks.Elapsed += new System.Timers.ElapsedEventHandler (this.tmrCallbacks_Elapsed);
		}
		#endregion


		#region Timer callback
		Object tmrCallbacksLock = new Object();
		void tmrCallbacks_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			// Elapsed can fire again while a slow handler is still running. The lock keeps the
			// checks and events from overlapping.
			lock (tmrCallbacksLock)
			{
				if (!_opened)
					return;
				if (_lastPos != Position)
				{
					_lastPos = Position;
					OnPositionChanged();
				}
				// The event fires only when EOS changes from false to true, so it fires once per
				// end of stream and not on every tick after it.
				if (_lastEos != EOS)
				{
					_lastEos = EOS;
					if (EOS)
					{
						// Pausing first means Playing is already false when OnEndOfStream handlers
						// run.
						Pause();
						OnEndOfStream();
					}
				}
			}
		}
		#endregion


		#region Properties

		public override Control SecondaryPlayer
		{
			get {return _secondaryPlayer;}
			set {_secondaryPlayer = value;}
		}

		/// <summary>
		/// The opened file.
		/// </summary>
		public override MediaInfo MediaInfo
		{
			get 
			{
				FormatInfoUnmanaged formatInfoUnmanaged = new FormatInfoUnmanaged();
				// 256-byte buffers for the native call to fill. Both are freed once the strings
				// are copied out.
				formatInfoUnmanaged.name   = Marshal.AllocCoTaskMem(256);
				formatInfoUnmanaged.format = Marshal.AllocCoTaskMem(256);
				ImportedFunctions.dll_GetFormatInfo(_hPlayer, ref formatInfoUnmanaged);
				Common.CheckResult();

				MediaInfo mediaInfo = new MediaInfo();
				// The reported name is the path given to Open, not the name buffer.
				mediaInfo.Format.name = _name;
				mediaInfo.Format.format = Marshal.PtrToStringAnsi(formatInfoUnmanaged.format);
				mediaInfo.Format.duration = formatInfoUnmanaged.duration;

				ImportedFunctions.dll_GetStreamInfo(_hPlayer, mediaInfo.Video);
				Common.CheckResult();

				ImportedFunctions.dll_GetStreamInfo(_hPlayer, mediaInfo.Audio);
				Common.CheckResult();

				Marshal.FreeCoTaskMem(formatInfoUnmanaged.name);
				Marshal.FreeCoTaskMem(formatInfoUnmanaged.format);

				return mediaInfo;
			}
		}

		/// <summary>
		/// Gets playback stats.
		/// </summary>
		public override PlaybackStats Stats
		{
			get 
			{
				PlaybackStats stats = new PlaybackStats();
				// With no file open the stats keep their default values.
				if (_opened) 
				{
					ImportedFunctions.PlaybackStatsUnmanaged playbackStats = new ImportedFunctions.PlaybackStatsUnmanaged();
					ImportedFunctions.dll_GetStats(_hPlayer, ref playbackStats);
					stats.RealFramerate = playbackStats.playbackFps;
					stats.FrameratePercent = 100.0 * playbackStats.playbackFps / playbackStats.streamFps;
					// Clamped so a playback rate above the stream rate reads as 100 percent.
					if (stats.FrameratePercent > 100.0)
						stats.FrameratePercent = 100.0;

				}
				return stats;
			}
		}

		/// <summary>
		/// The Primary Player rect.
		/// </summary>
		public override Rectangle RenderRect
		{
			get { return _dstRect; }

			set 
			{
				if (_opened)
					SetRenderRect(value, RenderTarget.Primary);
			}
		}

		/// <summary>
		/// Sets the Primary or Secondary player's rect.
		/// </summary>
		public override void SetRenderRect(Rectangle dst, RenderTarget target)
		{
			if (_opened)
			{
				ImportedFunctions.RECT dstRect = new ImportedFunctions.RECT();
				// The native RECT takes right and bottom edges, not width and height.
				dstRect.left = dst.X;
				dstRect.top = dst.Y;
				dstRect.right = dst.Right;
				dstRect.bottom = dst.Bottom;
				ImportedFunctions.dll_SetRect(_hPlayer, dstRect, (int)target);
				Common.CheckResult();

				if (target == RenderTarget.Primary)
				{
					_dstRect = dst;
					// The selection is scaled against the primary rect, so it is sent again
					// whenever that rect changes.
					if (!_selectionRect.IsEmpty)
						this.SetSelectionRect(_selectionRect);
				}
			}
		}

		/// <summary>
		/// Rect pf the Render area used for image enhancements.
		/// </summary>
		public override Rectangle SelectionRect 
		{
			get {return _selectionRect;}

			set 
			{
				// The value is stored even when no file is open, so SetRenderRect can send it
				// again after a file is opened.
				SetSelectionRect (value);
				_selectionRect = value;
			}
		}

		/// <summary>
		/// Sets the Primary player's selection rect
		/// </summary>
		void SetSelectionRect(Rectangle selRect)
		{
			if (_opened)
			{
				// The rect passed to the function should be based on the screen display format (pixels).
				// We compute this assuming the zoom-to-fit mode and zero aspect ratios.
				Rectangle clientRect = RectangleToClientRect (selRect);

				ImportedFunctions.RECT roiRect = new ImportedFunctions.RECT();
				roiRect.left = clientRect.X;
				roiRect.top = clientRect.Y;
				roiRect.right = clientRect.Right;
				roiRect.bottom = clientRect.Bottom;

				ImportedFunctions.dll_SetSelectionRect(_hPlayer, roiRect);
				Common.CheckResult();
			}
		}


		static double CalcZoom(Size videoSize, Size clientSize)
		{
			// Returns the ratio by which the video image is scaled when zooming to fit the client size.

			if (videoSize.IsEmpty) return 1;
			// Either size empty means no scaling, a ratio of 1.
			if (clientSize.IsEmpty) return 1;

			double ratioX = (double)clientSize.Width / (double)videoSize.Width;
			double ratioY = (double)clientSize.Height / (double)videoSize.Height;
			// The smaller ratio makes the whole image fit. Example: video 640x480 in 800x800 gives
			// 1.25 and 1.67, so 1.25.
			double zoomRatio = ratioX < ratioY ? ratioX : ratioY;

			return zoomRatio;
		}
		Rectangle RectangleToClientRect (Rectangle rectangle)
		{
			// Converts a selection rect from VideoRenderer (zoomed image) to client (whole video) coordinates.
			// Assumes the zoom-to-fit mode.

			double zoomRatio = VMRPlayer.CalcZoom (this.MediaInfo.Video.Size, this.RenderRect.Size);
			Rectangle scaledRect = new Rectangle();
			// Scales, then offsets by the render rect origin, truncating toward zero. Example:
			// zoom 1.25, rect left 10, selection left 40 gives 10 + 50 = 60.
			scaledRect.X = this.RenderRect.Left + (int)((double)rectangle.Left * zoomRatio);
			scaledRect.Y =  this.RenderRect.Top + (int)((double)rectangle.Top * zoomRatio);
			scaledRect.Width = (int)((double)rectangle.Width * zoomRatio);
			scaledRect.Height = (int)((double)rectangle.Height * zoomRatio);

			return scaledRect;
		}

		/// <summary>
		/// The source area that is used for enhancements.
		/// </summary>
		public override void SetROI(Rectangle dst)
		{
			// Unlike the selection rect, the ROI is passed through without scaling.
			ImportedFunctions.RECT roiRect = new ImportedFunctions.RECT();
			roiRect.left = dst.X;
			roiRect.top = dst.Y;
			roiRect.right = dst.Right;
			roiRect.bottom = dst.Bottom;

			ImportedFunctions.dll_SetROI(_hPlayer, roiRect);
			Common.CheckResult();
		}

		/// <summary>
		/// Volume
		/// </summary>
		public override int Volume
		{
			get {return _volume;}

			set 
			{
				// Ignored while no file is open, and the stored volume keeps its old value.
				if (_opened)
				{
					_volume = value;
					ImportedFunctions.dll_SetVolume(_hPlayer, _volume);
					Common.CheckResult();
				}
			}
		}


		/// <summary>
		/// Compare mode displays multiple renderers
		/// </summary>
		public override bool CompareMode
		{
			get {return _compareMode;}

			set 
			{
				if (_opened)
				{
					_compareMode = value;
					// -1 hides the compare line. Otherwise the stored fraction is turned back into
					// pixels using the control width.
					ImportedFunctions.dll_SetCompare(_hPlayer, _compareMode? (int)(_lineX * this.Width): -1 );
					Common.CheckResult();
				}
			}
		}


		/// <summary>
		/// The color to fill the background with
		/// </summary>
		public override Color BackColor 
		{
			get { return _backColor;}

			set 
			{
				if (_opened)
					SetBackColor(value, RenderTarget.Primary);
			}
		}


		/// <summary>
		/// Sets the color that fills the render area around the video images.
		/// </summary>
		public override void SetBackColor(Color backColor, RenderTarget renderTarget)
		{
			// Only the primary color is kept for the property getter.
			if (renderTarget == RenderTarget.Primary)
				_backColor = backColor;
			ImportedFunctions.dll_SetBkGndColor(_hPlayer, (uint)backColor.ToArgb(), (int)renderTarget);
			Common.CheckResult();
		}


		/// <summary>
		/// The size of the video (original / enhanced images).
		/// </summary>
		public override Size VideoSize
		{
			get 
			{
				// An empty Size when no file is open.
				if (_opened)
				{
					VideoStreamInfo streamInfo = new VideoStreamInfo();
					ImportedFunctions.dll_QueryStreamInfo(_hPlayer, streamInfo);
					Common.CheckResult();

					return streamInfo.Size;
				}
				else
					return new Size();
			}
		}


		/// <summary>
		/// Time stamp of the current video frame.
		/// </summary>
		public override double Position
		{
			get 
			{
				// Zero when no file is open.
				double timestamp = 0;
				if (_opened)
				{
					ImportedFunctions.dll_GetPos(_hPlayer, ref timestamp);
					Common.CheckResult();
				}
				return timestamp;
			}
		}


		/// <summary>
		/// Moves to the given time stamp.
		/// </summary>
		public override void Seek(double timeStamp, bool pauseAfterSeek)
		{
			if (_opened)
			{
				ImportedFunctions.dll_Seek(_hPlayer, timeStamp, pauseAfterSeek);
				Common.CheckResult();
			}
		}


		/// <summary>
		/// End-of-stream flag;
		/// </summary>
		public override bool EOS
		{
			get 
			{
				bool eos = false;
				ImportedFunctions.dll_GetEos(_hPlayer, ref eos);
				Common.CheckResult();

				return eos;
			}
		}

		/// <summary>
		/// Returns true while the file is playing.
		/// </summary>
		public override bool Playing 
		{
			get { return _playing; }
		}

		/// <summary>
		/// Returns true if the file is open.
		/// </summary>
		public override bool Opened
		{
			get { return _opened; }
		}

		/// <summary>
		/// Takes a snapshot of the current video image.
		/// </summary>
		public override void Snapshot(string fileName, int width, int height, bool enhanced)
		{
			ImportedFunctions.dll_Snapshot(_hPlayer, fileName, width, height, enhanced);
			Common.CheckResult();
		}


		/// <summary>
		/// Gets or sets the x-coordinate of the compare line,
		/// </summary>
		public override int LinePosition
		{
			set 
			{
				// Example: rect left 100, width 400, value 300 gives 0.5, and the getter returns
				// 0.5 * 400 + 100 = 300.
				_lineX = (float)(value - _dstRect.Left) / (float)_dstRect.Width;
				// The pixel value is sent as is. -1 keeps the line hidden while compare mode is
				// off.
				ImportedFunctions.dll_SetCompare(_hPlayer, _compareMode? value: -1 );
				Common.CheckResult();
			}

			get	{return (int)(_lineX * _dstRect.Width + _dstRect.Left);}
		}
		#endregion


		#region WM_PAINT override
		public void Repaint(Graphics graphics)
		{
			if (_opened)
			{
				IntPtr hdc = graphics.GetHdc();
				ImportedFunctions.dll_Repaint(_hPlayer, hdc);
				graphics.ReleaseHdc(hdc);
				Common.CheckResult();
			}
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			Repaint(pe.Graphics);
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout (levent);

			// The native renderer is asked to reset so it picks up the new layout. Before Open
			// there is nothing to reset.
			if (_opened)
			{
				RequestReset();
			}
		}

		void RequestReset()
		{
			ImportedFunctions.dll_RequestReset(_hPlayer);
		}
		#endregion


		#region Get/SetFilterConfig

		/// <summary>
		/// Get the list of filters loaded by the player.
		/// </summary>
		public override FilterConfig GetFilterConfig(StreamType streamType)
		{
			IntPtr hFilterConfig = new IntPtr(0);
			ImportedFunctions.dll_GetFilterConfig(_hPlayer, ref hFilterConfig, (int)streamType);
			Common.CheckResult();

			// Null when the native library returns no filter sheet for this stream type, so
			// callers must check.
			if (hFilterConfig != (IntPtr)0)
				return new FilterConfig(hFilterConfig);
			else
				return null;
		}

		/// <summary>
		/// Changes the config of the filter sheets used by the player.
		/// </summary>
		public override void SetFilterConfig(FilterConfig filterConfig, StreamType streamType, bool needFlush)
		{
			// Call the DLL.
			ImportedFunctions.dll_SetFilterConfig(_hPlayer, filterConfig.Handle, (int)streamType, needFlush);
			Common.CheckResult();
		}
		#endregion


		#region Open / Close / Play / Pause

		/// <summary>
		/// Open a new file
		/// </summary>
		public override void Open(string fileName, string pchainPath)
		{
			if (_hPlayer == (IntPtr)0)
			{
				// The native player is created once, bound to this control's window, and reused by
				// later Opens.
				ImportedFunctions.dll_Create(ref _hPlayer, this.Handle);
				Common.CheckResult();
			}

			// The secondary window is registered at most once per control, because the flag is
			// never cleared.
			if ((_secondaryPlayer != null) && (!_hasSecondaryPlayer))
			{
				ImportedFunctions.dll_AddRenderer(_hPlayer, _secondaryPlayer.Handle);
				Common.CheckResult();
				_hasSecondaryPlayer = true;
			}

			ImportedFunctions.dll_Open(_hPlayer, fileName, pchainPath);
			Common.CheckResult();

			// State changes only after the native open has returned and its result was checked.
			_name = fileName;
			_opened = true;
			tmrCallbacks.Enabled = true;
		}

		/// <summary>
		/// Closes the current file
		/// </summary>
		public override void Close()
		{
			if (_opened)
			{
				// The timer is disabled before the native close so no new polling starts on a
				// closing file.
				_opened = false;
				_playing = false;
				tmrCallbacks.Enabled = false;
				_name = "";
				ImportedFunctions.dll_Close(_hPlayer);
				Common.CheckResult();
			}
		}

		public override void Play()
		{
			ImportedFunctions.dll_Play(_hPlayer);
			Common.CheckResult();
			_playing = true;
		}

		public override void Pause()
		{
			ImportedFunctions.dll_Pause(_hPlayer);
			Common.CheckResult();
			_playing = false;
		}

		public override void Stop()
		{
			// Same native call as Pause, so Stop does not rewind.
			ImportedFunctions.dll_Pause(_hPlayer);
			Common.CheckResult();
			_playing = false;
		}

		/// <summary>
		/// Destroys the player
		/// </summary>
		public override void Destroy()
		{
			if (_hPlayer != (IntPtr)0)
			{
				// Closes the file before the native player is freed.
				Close();

				ImportedFunctions.dll_Destroy(_hPlayer);
				Common.CheckResult();

				_hPlayer = (IntPtr)0;
			}
		}
		#endregion


		#region Misc

		/// <summary>
		/// Saves images (orig. enh.) for the current frame
		/// </summary>
		public override void RenderImages (string origFileName, string enhFileName)
		{
			ImportedFunctions.dll_RenderImages(_hPlayer, origFileName, enhFileName);
			Common.CheckResult();
		}

		/// <summary>
		/// Instructs the VideoRenderer to only render the same state (frame + image settings).
		/// </summary>
		/// <param name="locked">If true, the VideoRenderer keeps the same state.</param>
		public override void LockFrame (bool locked)
		{
			ImportedFunctions.dll_LockFrame(_hPlayer, locked);
			Common.CheckResult();
		}

		/// <summary>
		/// Step to the next frame. Call repeatedly to render the sequence of frames.
		/// </summary>
		public override void StepForward()
		{
			ImportedFunctions.dll_Step(_hPlayer);
			Common.CheckResult();
		}

		#endregion
	 

		#region Dispose () & InitializeComponent ()
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	 

		#region Imports
		/// <summary>
		/// Our private wrapper around DLL functions
		/// </summary>
		internal class ImportedFunctions
		{
			// Functions from DLL
			[DllImport("mdspproc.dll", EntryPoint="wPlayerCreate")]
			public static extern int dll_Create ([In, Out] ref IntPtr hPlayer, IntPtr hWnd);

			/// <summary>
			/// Most callers ignore the returned int and call Common.CheckResult instead. Imports
			/// without CharSet marshal strings as ANSI.
			/// </summary>
			[DllImport("mdspproc.dll", EntryPoint="wPlayerDestroy")]
			public static extern int dll_Destroy (IntPtr hPlayer);

			/// <summary>
			/// Unicode, so file paths are passed as wide strings.
			/// </summary>
			[DllImport("mdspproc.dll", EntryPoint="wPlayerOpen", CharSet=CharSet.Unicode)]
			public static extern int dll_Open (IntPtr hPlayer, string fileName, string configFile);

			[DllImport("mdspproc.dll", EntryPoint="wPlayerClose")]
			public static extern int dll_Close (IntPtr hPlayer);

			[DllImport("mdspproc.dll", EntryPoint="wPlayerSeek")]
			public static extern int dll_Seek (IntPtr hPlayer, double dtimestamp, bool pauseAfterSeek);
		
			[DllImport("mdspproc.dll", EntryPoint="wPlayerPlay")]
			public static extern int dll_Play (IntPtr hPlayer);

			[DllImport("mdspproc.dll", EntryPoint="wPlayerPause")]
			public static extern int dll_Pause (IntPtr hPlayer);

			[DllImport("mdspproc.dll", EntryPoint="wPlayerGetPos")]
			public static extern int dll_GetPos (IntPtr hPlayer, ref double timestamp);

			[DllImport("mdspproc.dll", EntryPoint="wPlayerGetEos")]
			public static extern int dll_GetEos (IntPtr hPlayer, ref bool eos);

			/// <summary>
			/// mask takes the RenderTarget value.
			/// </summary>
			[DllImport("mdspproc.dll", EntryPoint="wPlayerSetRect")]
			public static extern int dll_SetRect (IntPtr hPlayer, RECT dstRect, int mask);
			
			[DllImport("mdspproc.dll", EntryPoint="wPlayerSetSelectionRect")]
			public static extern int dll_SetSelectionRect (IntPtr hPlayer, RECT roiRect);
			
			[DllImport("mdspproc.dll", EntryPoint="wPlayerSetROI")]
			public static extern int dll_SetROI (IntPtr hPlayer, RECT roiRect);

			[DllImport("mdspproc.dll", EntryPoint="wPlayerRequestReset")]
			public static extern int dll_RequestReset (IntPtr hPlayer);

			/// <summary>
			/// lineX is a pixel position, or -1 to hide the line.
			/// </summary>
			[DllImport("mdspproc.dll", EntryPoint="wPlayerSetCompare")]
			public static extern int dll_SetCompare (IntPtr hPlayer, int lineX);

			[DllImport("mdspproc.dll", EntryPoint="wPlayerSetBkGndColor")]
			public static extern int dll_SetBkGndColor (IntPtr hPlayer, uint color, int mask);

			[DllImport("mdspproc.dll", EntryPoint="wPlayerSetVolume")]
			public static extern int dll_SetVolume (IntPtr hPlayer, int volume);

			[DllImport("mdspproc.dll", EntryPoint="wPlayerGetStreamInfo")]
			public static extern int dll_GetStreamInfo (IntPtr hCore, [In, Out] StreamInfo streamInfo);

			[DllImport("mdspproc.dll", EntryPoint="wPlayerQueryStreamInfo")]
			public static extern int dll_QueryStreamInfo (IntPtr hCore, [In, Out] StreamInfo streamInfo);

			[DllImport("mdspproc.dll", EntryPoint="wPlayerGetFormatInfo")]
			public static extern int dll_GetFormatInfo (IntPtr hCore, [In, Out] ref FormatInfoUnmanaged formatInfo);

			[DllImport("mdspproc.dll", EntryPoint="wPlayerGetFilterConfig")]
			public static extern int dll_GetFilterConfig (IntPtr hCore, [In, Out] ref IntPtr hFilters, int streamType);
		
			[DllImport("mdspproc.dll", EntryPoint="wPlayerSetFilterConfig")]
			public static extern int dll_SetFilterConfig (IntPtr hCore, IntPtr hFilters, int streamType, bool reprocess);

			[DllImport("mdspproc.dll", EntryPoint="wPlayerRepaint")]
			public static extern int dll_Repaint (IntPtr hPlayer, IntPtr hDC);

			[DllImport("mdspproc.dll", EntryPoint="wPlayerGetStats")]
			public static extern int dll_GetStats (IntPtr hPlayer, [In, Out] ref PlaybackStatsUnmanaged stats);

			[DllImport("mdspproc.dll", EntryPoint="wPlayerSnapshot", CharSet=CharSet.Unicode)]
			public static extern int dll_Snapshot(IntPtr hPlayer, string fileName, int width, int height, bool enhanced);

			[DllImport("mdspproc.dll", EntryPoint="wPlayerRenderImages", CharSet=CharSet.Unicode)]
			public static extern int dll_RenderImages(IntPtr hPlayer, string origFileName, string enhFileName);
			
			[DllImport("mdspproc.dll", EntryPoint="wPlayerLockFrame")]
			public static extern int dll_LockFrame(IntPtr hPlayer, bool locked);

			[DllImport("mdspproc.dll", EntryPoint="wPlayerStep")]
			public static extern int dll_Step(IntPtr hPlayer);
			
			[DllImport("mdspproc.dll", EntryPoint="wPlayerAddRenderer")]
			public static extern int dll_AddRenderer (IntPtr hPlayer, IntPtr hWnd);

			// RECT structure, to be passed to the DLL
			internal struct RECT
			{
				/// <summary>
				/// Field order matches the Win32 RECT layout of left, top, right, bottom. Struct
				/// fields are laid out in declaration order.
				/// </summary>
				public int left;
				public int top;
				public int right;
				public int bottom;
			}

			// PlaybackStatsUnmanaged structure, to be passed to the DLL
			internal struct PlaybackStatsUnmanaged
			{
				/// <summary>
				/// The native call reads these fields in this order, and bool marshals as a 4-byte
				/// BOOL.
				/// </summary>
				public double playbackFps;
				public double streamFps;
				public bool inProcessing;
			}
		}
		#endregion
	}
}
