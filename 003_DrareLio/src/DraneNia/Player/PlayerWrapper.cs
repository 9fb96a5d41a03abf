using System;
using System.Windows.Forms;
using System.Drawing;
using MediaInfoLib;
using System.Text;
using System.Security.Cryptography;
using System.Management;
using System.Runtime.InteropServices;

using DraneNia.Core;
using System.Xml.Serialization;

namespace DraneNia.Player
{
    /// <summary>
    /// A wrapper class for the core _hPlayer video processing and rendering library in .NET.
    /// </summary>
    /// <remarks>
    /// This is a light .NET wrapper class around the wPlayer_xxx functions exposed by the _hPlayer library.
    /// Note that the PChain library uses the "_" naming convention for exported functions to the library, while .NET C#
    /// utilizes a different convention. Thus, to bind to the library a special "ImportedFunctions" class must be created that
    /// binds each C# function to its PChain C++ counterpart.
    /// </remarks>
    public class PlayerWrapper
    {
        #region Event Handlers, Delagates, etc.

        /// <summary>
        /// The callback function for native player events.
        /// </summary>
        public delegate void CallbackFcn(EventType eventType, Common.ProcessingStatus status);

        /// <summary>
        /// Fired when a reprocess sequence is requested and the reprocess deamon begins working.
        /// </summary>
        public event EventHandler ReprocessStarted;

        /// <summary>
        /// Fired when reprocessing is complete.
        /// </summary>
        public event EventHandler ReprocessStopped;

        /// <summary>
        /// Fired when reprocessing encounters an error.
        /// </summary>
        public event ReprocessErrorEventHandler ReprocessError;

        /// <summary>
        /// Fired when EndPaint messages are sent.
        /// </summary>
        public event EventHandler EndPaint;

        #endregion

        #region --------------------------------------------- ImportedFunctions -------------------------

        /// <summary>
        /// Contains funtion declarations for all functions bound to the _hPlayer core library.
        /// </summary>
        /// <remarks>
        /// This class should always be internal and nested. As such, it should only be refered to within
        /// this PlayerWrapper.cs file, and no where else.
        /// 
        /// Make sure the DllImport and its EntryPoint are correct, as well as ensure proper .NET <--> PChain invocation
        /// parameters when using more advanced function declarations. For example, when defining functions that intake
        /// or return string values, use the [MarshalAs(UnmanagedType.LPStr)] attributes.
        /// </remarks>
        internal class ImportedFunctions
        {
            /// <summary>
            /// The _hPlayer native library name.
            /// </summary>
            const string DLL_NAME = "mdspproc.dll";

            /// <summary>
            /// Creates the player <see cref="DLL_NAME"/>.
            /// </summary>
            /// <param name="hPlayer">The native handle of the newly created _hPlayer player.</param>
            /// <param name="hWnd">Handle to the parent window.</param>
            [DllImport(DLL_NAME, EntryPoint = "wPlayerCreate")]
            public static extern int dll_Create([In, Out]ref IntPtr hPlayer, IntPtr hWnd);

            /// <summary>
            /// Destroys the specified player.
            /// </summary>
            /// <param name="hPlayer">The _hPlayer player.</param>
            [DllImport(DLL_NAME, EntryPoint = "wPlayerDestroy")]
            public static extern int dll_Destroy(IntPtr hPlayer);

            /// <summary>
            /// Opens the player with the specified file, using the given configuration file.
            /// </summary>
            /// <param name="hPlayer">The _hPlayer player.</param>
            /// <param name="fileName">Path to the content to open.</param>
            /// <param name="configFile">Path to the configuration file to use.</param>
            /// <param name="settings"> struct containing application quality settings </param>
            [DllImport(DLL_NAME, EntryPoint = "wPlayerOpen", CharSet = CharSet.Unicode)]
            public static extern int dll_Open(
                IntPtr hPlayer,
                [MarshalAs(UnmanagedType.LPWStr)] string fileName,
                [MarshalAs(UnmanagedType.LPWStr)] string configFile,
                ref Common.QualitySettings settings);

            /// <summary>
            /// Closes the player if content had been previously opened.
            /// </summary>
            /// <param name="hPlayer">The player handle.</param>
            [DllImport(DLL_NAME, EntryPoint = "wPlayerClose")]
            public static extern int dll_Close(IntPtr hPlayer);

            /// <summary>
            /// Jumps to the specified time stamp (in seconds) normalized from 0.0 to 1.0.
            /// </summary>
            /// <param name="hPlayer">The player handle.</param>
            /// <param name="dtimestamp">The dtimestamp.</param>
            [DllImport(DLL_NAME, EntryPoint = "wPlayerSeek")]
            public static extern int dll_Seek(IntPtr hPlayer, double dtimestamp);

            /// <param name="hPlayer">The player handle.</param>
            [DllImport(DLL_NAME, EntryPoint = "wPlayerPlay")]
            public static extern int dll_Play(IntPtr hPlayer);

            /// <summary>
            /// Pauses the video.
            /// </summary>
            /// <param name="hPlayer">The player handle.</param>
            [DllImport(DLL_NAME, EntryPoint = "wPlayerPause")]
            public static extern int dll_Pause(IntPtr hPlayer);

            /// <summary>
            /// Returns the position in the stream given in seconds.
            /// </summary>
            /// <param name="hPlayer">The player handle.</param>
            /// <param name="timestamp">The timestamp, set by the function.</param>
            [DllImport(DLL_NAME, EntryPoint = "wPlayerGetPos")]
            public static extern int dll_GetPos(IntPtr hPlayer, ref double timestamp);

            /// <summary>
            /// Gets a value indicating whether we have reached the end of the stream.
            /// </summary>
            /// <param name="hPlayer">The player handle.</param>
            /// <param name="eos">if set to <c>true</c> we have reached the end of the stream.</param>
            [DllImport(DLL_NAME, EntryPoint = "wPlayerGetEos")]
            public static extern int dll_GetEos(IntPtr hPlayer, ref bool eos);

            /// <summary>
            /// Creates an imbedded drawing viewport in a parent viewport given a rect.
            /// </summary>
            /// <param name="hPlayer">The player handle.</param>
            /// <param name="dstRect">The destination rect.</param>
            /// <param name="mask">The mask.</param>
            [DllImport(DLL_NAME, EntryPoint = "wPlayerSetRect")]
            public static extern int dll_SetRect(IntPtr hPlayer, RECT dstRect, int mask);

            /// <summary>
            /// Performs the same function as wPlayerSetROI() but is used to set the region that the user has selected.
            /// </summary>
            /// <param name="hPlayer">The player handle.</param>
            /// <param name="roiRect">The roi.</param>
            [DllImport(DLL_NAME, EntryPoint = "wPlayerSetSelectionRect")]
            public static extern int dll_SetSelectionRect(IntPtr hPlayer, RECT roiRect);

            /// <summary>
            /// The region of interest used exclusively for video enhancement.
            /// </summary>
            /// <param name="hPlayer">The player handle.</param>
            /// <param name="roiRect">The roi rect.</param>
            [DllImport(DLL_NAME, EntryPoint = "wPlayerSetROI")]
            public static extern int dll_SetROI(IntPtr hPlayer, RECT roiRect);

            /// <summary>
            /// Reset the _hPlayer filter chain if the video position changes, causing the _hPlayer to flush its memory and reload
            /// images of the new frames.
            /// </summary>
            /// <param name="hPlayer">The player handle.</param>
            [DllImport(DLL_NAME, EntryPoint = "wPlayerRequestReset")]
            public static extern int dll_RequestReset(IntPtr hPlayer);

            /// <summary>
            /// Sets the value of the compare bar draw on the enhanced video.
            /// </summary>
            /// <param name="hPlayer">The player handle.</param>
            /// <param name="lineX">A coordinate reference to the front-end GUI that draws a slice of the original video along side.
            /// the processed video stream.</param>
            [DllImport(DLL_NAME, EntryPoint = "wPlayerSetCompare")]
            public static extern int dll_SetCompare(IntPtr hPlayer, int lineX);

            /// <summary>
            /// Sets the back color.
            /// </summary>
            /// <param name="hPlayer">The player handle.</param>
            /// <param name="color">The back color in ARGB format (i.e.: ARGB(0xFF, bkr, bkg, bkb))</param>
            /// <param name="mask">The mask.</param>
            [DllImport(DLL_NAME, EntryPoint = "wPlayerSetBkGndColor")]
            public static extern int dll_SetBkGndColor(IntPtr hPlayer, uint color, int mask);

            /// <summary>
            /// Sets the volume of the audio stream. Volume ranges from 0 (min) to 100 (max).
            /// </summary>
            /// <param name="hPlayer">The player handle.</param>
            /// <param name="volume">The volume.</param>
            [DllImport(DLL_NAME, EntryPoint = "wPlayerSetVolume")]
            public static extern int dll_SetVolume(IntPtr hPlayer, int volume);

            /// <summary>
            /// Gets information about a given stream. Only valid once streams are created.
            /// </summary>
            /// <param name="hCore">The core handle.</param>
            /// <param name="streamInfo">The stream information.</param>
            [DllImport(DLL_NAME, EntryPoint = "wPlayerGetStreamInfo")]
            public static extern int dll_GetStreamInfo(
                IntPtr hCore, 
                [In, Out] StreamInfo streamInfo);

            /// <summary>
            /// Gets information <see cref="VideoStreamInfo"/> about a given stream.
            /// </summary>
            /// <param name="hCore">The core handle.</param>
            /// <param name="streamInfo">The stream information.</param>
            [DllImport(DLL_NAME, EntryPoint = "wPlayerQueryStreamInfo")]
            public static extern int dll_QueryStreamInfo(
                IntPtr hCore,
                [In, Out] StreamInfo streamInfo);

            /// <summary>
            /// Gets information about a given format.
            /// </summary>
            /// <param name="hCore">The core handle.</param>
            /// <param name="formatInfo">The format information.</param>
            [DllImport(DLL_NAME, EntryPoint = "wPlayerGetFormatInfo")]
            public static extern int dll_GetFormatInfo(
                IntPtr hCore,
                [In, Out] ref FormatInfoUnmanaged formatInfo);

            [DllImport(DLL_NAME, EntryPoint = "wPlayerGetFilterConfig")]
            public static extern int dll_GetFilterConfig(
                IntPtr hCore,
                [In, Out] ref IntPtr hFilters);

            [DllImport(DLL_NAME, EntryPoint = "wPlayerSetFilterConfig")]
            public static extern int dll_SetFilterConfig(
                IntPtr hCore,
                IntPtr hFilters,
                RECT roi,
                int streamType);

            /// <summary>
            /// Repaints the player.
            /// </summary>
            /// <param name="hPlayer">The player handle.</param>
            /// <param name="hDC">The HDC param.</param>
            [DllImport(DLL_NAME, EntryPoint = "wPlayerRepaint")]
            public static extern int dll_Repaint(IntPtr hPlayer, IntPtr hDC);

            /// <summary>
            /// Retrieves FPS info in an unmanaged memory space.
            /// </summary>
            /// <param name="hPlayer">The _hPlayer player.</param>
            /// <param name="stats">The Stats.</param>
            [DllImport(DLL_NAME, EntryPoint = "wPlayerGetStats")]
            public static extern int dll_GetStats(IntPtr hPlayer, 
                [In, Out] ref PlaybackStatsUnmanaged stats);

            /// <summary>
            /// Snapshots the video to the given location as a .jpg.
            /// </summary>
            /// <param name="hPlayer">The player handle.</param>
            /// <param name="fileName">Name of the file.</param>
            /// <param name="width">The width.</param>
            /// <param name="height">The height.</param>
            /// <param name="enhanced">If false, saved video will reflect the current state of the view. If true, saved video will
            /// reflect the state of the non-marked regions of the view.</param>
            [DllImport(DLL_NAME, EntryPoint = "wPlayerSnapshot", CharSet = CharSet.Unicode)]
            public static extern int dll_Snapshot(
                IntPtr hPlayer, 
                [MarshalAs(UnmanagedType.LPWStr)] string fileName,
                int width,
                int height,
                bool enhanced);

            /// <summary>
            /// Renders image asset to orig and enh .png formatted images.
            /// </summary>
            /// <param name="hPlayer">The _hPlayer player.</param>
            /// <param name="origFileName">Original video snapshot location.</param>
            /// <param name="enhFileName">Enhanced video snapshot location.</param>
            [DllImport(DLL_NAME, EntryPoint = "wPlayerRenderImages", CharSet = CharSet.Unicode)]
            public static extern int dll_RenderImages(
                IntPtr hPlayer,
                [MarshalAs(UnmanagedType.LPWStr)] string origFileName,
                [MarshalAs(UnmanagedType.LPWStr)] string enhFileName);

            /// <summary>
            /// Locks the frame.
            /// </summary>
            /// <param name="hPlayer">The player handle.</param>
            /// <param name="locked">if set to <c>true</c> the frame is locked freezing the video.</param>
            [DllImport(DLL_NAME, EntryPoint = "wPlayerLockFrame")]
            public static extern int dll_LockFrame(IntPtr hPlayer, bool locked);

            /// <summary>
            /// Steps forward one frame.
            /// </summary>
            /// <param name="hPlayer">The player handle.</param>
            [DllImport(DLL_NAME, EntryPoint = "wPlayerStep")]
            public static extern int dll_Step(IntPtr hPlayer);

            /// <summary>
            /// Used to create a rendering window on a different monitor on the current display.
            /// </summary>
            /// <param name="hPlayer">The player handle.</param>
            /// <param name="hWnd">The window handle.</param>
            [DllImport(DLL_NAME, EntryPoint = "wPlayerAddRenderer")]
            public static extern int dll_AddRenderer(IntPtr hPlayer, IntPtr hWnd);

            /// <summary>
            /// Shows a video capture properties dialog box.
            /// </summary>
            /// <param name="hPlayer">The player handle.</param>
            /// <param name="hWnd">The window handle.</param>
            /// <param name="type">The property type.</param>
            /// <param name="iDialog">The dialog to show (see <see cref="CaptureDialogs"/>).</param>
            [DllImport(DLL_NAME, EntryPoint = "wPlayerShowCaptureDialog")]
            public static extern int dll_ShowCaptureDialog(IntPtr hPlayer, IntPtr hWnd, int type, int iDialog);

            /// <summary>
            /// Initiates a capture to the given file(s).
            /// </summary>
            /// <param name="hPlayer">The player handle.</param>
            /// <param name="outputFileNameO">Output file name of the original video.</param>
            /// <param name="outputFileNameE">Output file name of the enhanced video.</param>
            /// <param name="settings"> struct containing application quality settings </param>
            [DllImport(DLL_NAME, EntryPoint = "wPlayerSetCapture", CharSet = CharSet.Unicode)]
            public static extern int dll_SetCapture(
                IntPtr hPlayer,
                [MarshalAs(UnmanagedType.LPWStr)] string outputFileNameO,
                [MarshalAs(UnmanagedType.LPWStr)] string outputFileNameE,
                ref Common.QualitySettings settings);

            /// <summary>
            /// Returns if the current capture device has a Crossbar
            /// </summary>
            /// <param name="hPlayer">The player handle.</param>
            /// <param name="result">if set to <c>true</c> the system has a crossbar.</param>
            [DllImport(DLL_NAME, EntryPoint = "wPlayerHasCrossbar")]
            public static extern int dll_HasCrossbar(IntPtr hPlayer, ref bool result);

            /// <summary>
            /// Returns if the capture device has a tune
            /// </summary>
            /// <param name="hPlayer">The player handle.</param>
            /// <param name="result">if set to <c>true</c> is has a tuner.</param>
            [DllImport(DLL_NAME, EntryPoint = "wPlayerHasTuner")]
            public static extern int dll_HasTuner(IntPtr hPlayer, ref bool result);

            /// <summary>
            /// Shows the crossbar dialog.
            /// </summary>
            /// <param name="hPlayer">The player handle.</param>
            /// <param name="hWnd">The window handle.</param>
            [DllImport(DLL_NAME, EntryPoint = "wPlayerShowCrossbarDialog")]
            public static extern int dll_ShowCrossbarDialog(IntPtr hPlayer, IntPtr hWnd);

            /// <summary>
            /// Shows the tuner dialog.
            /// </summary>
            /// <param name="hPlayer">The player handle.</param>
            /// <param name="hWnd">The window handle.</param>
            [DllImport(DLL_NAME, EntryPoint = "wPlayerShowTunerDialog")]
            public static extern int dll_ShowTunerDialog(IntPtr hPlayer, IntPtr hWnd);

            /// <summary>
            /// Internal function used to notify this .NET application when a _hPlayer event occurs.
            /// </summary>
            /// <param name="hPlayer">The _hPlayer player.</param>
            /// <param name="pCb">Callback receiving both the event type and the processing status.</param>
            [DllImport(DLL_NAME, EntryPoint = "wPlayerSetCallback")]
            public static extern int dll_PlayerSetCallback(IntPtr hPlayer, CallbackFcn pCb);

            /// <summary>
            /// Used to return the string value of a given filter property into a buffer allocated by the caller.
            /// </summary>
            /// <param name="hPlayer">The _hPlayer player.</param>
            /// <param name="filterName">Name of the filter.</param>
            /// <param name="paramName">Name of the parameter.</param>
            /// <param name="value">The buffer receiving the string result.</param>
            [DllImport(DLL_NAME, EntryPoint = "wPlayerGetParam")]
            public static extern int dll_PlayerGetParam(IntPtr hPlayer, string filterName, string paramName, StringBuilder value);

            [DllImport(DLL_NAME, EntryPoint = "wCUDASetDevice")]
            public static extern int dll_CUDASetDevice(IntPtr hPlayer, int devid);

            [DllImport(DLL_NAME, EntryPoint = "wCUDAGetDevice")]
            public static extern int dll_CUDAGetDevice(IntPtr hPlayer, [In, Out] ref int devid);

            [DllImport(DLL_NAME, EntryPoint="wCreateDirectShowDump", CharSet=CharSet.Unicode)]
            public static extern int dll_CreateDirectShowDump([MarshalAs(UnmanagedType.LPWStr)] string fileName);

            /// <summary>
            /// Field order and types must match the native struct exactly, because the layout is
            /// sequential.
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            internal struct PlaybackStatsUnmanaged
            {
                public double playbackFps;
                public double streamFps;
                /// <summary>
                /// The native side uses a 4-byte integer for this flag; a bool field marshals as a
                /// 4-byte BOOL by default, which keeps the struct layout matching.
                /// </summary>
                public bool inProcessing;
            }

            /// <summary>
            /// Win32-style rectangle with right and bottom edges rather than width and height;
            /// callers fill it from Rectangle.Right and Rectangle.Bottom.
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            internal struct RECT
            {
                public int left;
                public int top;
                public int right;
                public int bottom;
            }
        }

        #endregion

        #region -------------------------------------------Captures-----------------------------------------

        /// <summary>
        /// Values are powers of two and passed to native code as an int.
        /// </summary>
        public enum CaptureDialogs
        {
            Source = 1,
            Format = 2,
            Display = 4
        }

        #endregion

        #region --------------------------------------------- Public Methods ----------------------------------
        /// <summary>
        /// Handle to the playback engine.
        /// </summary>
        private IntPtr _hPlayer = new IntPtr();
        private Control _parentControl = null;

        private Color _backColor = Color.Black;
        private Rectangle _dstRect;
        private Rectangle _selectionRect;
        private bool _compareMode = false;
        private bool _switchMode = false;
        private bool _playing = false;
        private bool _opened = false;
        /// <summary>
        /// Fraction of the render rect width where the compare bar sits; -1 means no bar.
        /// </summary>
        private float _lineX = -1.0f;
        private string _name = "";
        /// <summary>
        /// Set once the secondary renderer has been attached to the current native player.
        /// </summary>
        private bool _hasSecondaryPlayer = false;
        private double _frameRate = 0;

        /// <summary>
        /// Read only when Open creates the native player, so it must be set before the first Open
        /// to take effect.
        /// </summary>
        public int CUDADeviceId;

        /// <summary>
        /// Initializes a new instance of the <see cref="PlayerWrapper"/> class.
        /// </summary>
        /// <param name="parentControl"> control we are going to draw within without taking input focus </param>
        public PlayerWrapper(System.Windows.Forms.Control parentControl)
        {
            // The delegate is stored in a field rather than passed inline so the garbage collector
            // cannot reclaim it while native code still holds the function pointer given to
            // wPlayerSetCallback.
            this.PlayerCallback = new CallbackFcn(this.OnPlayerEvent);
            _parentControl = parentControl;
        }

        /// <summary>
        /// The callback handed to the native player, held here so it stays alive.
        /// </summary>
        private CallbackFcn PlayerCallback;

        /// <summary>
        /// Repaints the player.
        /// </summary>
        public void Repaint()
        {
            if (_opened)
            {
                ImportedFunctions.dll_Repaint(_hPlayer, new IntPtr(0));
                Common.CheckResult();
            }
        }

        public void RequestReset()
        {
            if (_opened)
            {
                ImportedFunctions.dll_RequestReset(_hPlayer);
                Common.CheckResult();
            }
        }

        /// <summary>
        /// Gets or sets the rectangle the video is rendered into.
        /// </summary>
        public Rectangle RenderRect
        {
            get { return _dstRect; }
            set { SetRenderRect(value, RenderTarget.Primary); }
        }

        public void SetRenderRect(Rectangle dst, RenderTarget target)
        {
            if (_opened)
            {
                ImportedFunctions.RECT rect = new ImportedFunctions.RECT();
                rect.left = dst.X;
                rect.top = dst.Y;
                rect.right = dst.Right;
                rect.bottom = dst.Bottom;
                ImportedFunctions.dll_SetRect(_hPlayer, rect, (int)target);
                Common.CheckResult();
                // Only the primary target updates the cached rect, because LinePosition is
                // computed from it.
                if (target == RenderTarget.Primary)
                {
                    _dstRect = dst;
                    // After the primary rect changes, the compare bar is resent in pixels so it
                    // stays at the same fraction of the new rect.
                    ImportedFunctions.dll_SetCompare(_hPlayer, LinePosition);
                }
            }
        }

        /// <summary>
        /// Sets the clipping region, or the current selection, in the target bitmap.
        /// </summary>
        public Rectangle SelectionRect
        {
            get { return _selectionRect; }
            set
            {
                // The native call happens before the field is set, so if CheckResult throws, the
                // cached rect stays unchanged. When nothing is open, the rect is still cached but
                // not sent.
                SetSelectionRect(value);
                _selectionRect = value;
            }
        }

        private void SetSelectionRect(Rectangle dst)
        {
            if (_opened)
            {
                ImportedFunctions.RECT rect = new ImportedFunctions.RECT();
                rect.left = dst.X;
                rect.top = dst.Y;
                rect.right = dst.Right;
                rect.bottom = dst.Bottom;
                ImportedFunctions.dll_SetSelectionRect(_hPlayer, rect);
                Common.CheckResult();
            }
        }

        /// <summary>
        /// Sets the volume.
        /// </summary>
        /// <param name="volume">The volume.</param>
        public void SetVolume(int volume)
        {
            if (_opened)
            {
                ImportedFunctions.dll_SetVolume(_hPlayer, volume);
                Common.CheckResult();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [compare mode].
        /// </summary>
        /// <value><c>true</c> if [compare mode]; otherwise, <c>false</c>.</value>
        public bool CompareMode
        {
            get { return _compareMode; }
            set
            {
                // While nothing is open, the assignment is dropped and the mode flags are left
                // unchanged.
                if (_opened)
                {
                    _compareMode = value;
                    // Compare mode starts the bar at the middle of the render rect; turning it off
                    // stores -1, which LinePosition reports as -1.
                    _lineX = _compareMode ? (0.5f) : -1.0f;
                    ImportedFunctions.dll_SetCompare(_hPlayer, LinePosition);
                    Common.CheckResult();
                    // Compare and switch modes exclude each other, so enabling or disabling
                    // compare mode clears switch mode.
                    _switchMode = false;
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [switch mode].
        /// </summary>
        /// <value><c>true</c> if [switch mode]; otherwise, <c>false</c>.</value>
        public bool SwitchMode
        {
            get { return _switchMode; }
            set
            {
                if (_opened)
                {
                    _switchMode = value;
                    _compareMode = false;
                    // Switch mode places the bar at the right edge of the render rect, a fraction
                    // of 1.0, and it always clears compare mode.
                    _lineX = _switchMode ? (1.0f) : -1.0f;
                    ImportedFunctions.dll_SetCompare(_hPlayer, LinePosition);
                    Common.CheckResult();
                }
            }
        }

        /// <summary>
        /// Gets or sets the color of the back.
        /// </summary>
        /// <value>The color of the back.</value>
        public Color BackColor
        {
            get { return _backColor; }
            set
            {
                // While nothing is open, the back color is not stored and the native call is
                // skipped.
                if (_opened)
                {
                    SetBackColor(value, RenderTarget.Primary);
                }
            }
        }

        /// <summary>
        /// Sets the color of the back.
        /// </summary>
        /// <param name="backColor">Color of the back.</param>
        public void SetBackColor(Color backColor, RenderTarget renderTarget)
        {
            // Only the primary target's color is cached for the BackColor getter; colors for other
            // targets are sent to native code but not remembered.
            if (renderTarget == RenderTarget.Primary)
            {
                _backColor = backColor;
            }
            // ToArgb returns a signed int; the cast reinterprets its bits as uint, so an opaque
            // color with alpha 0xFF does not become negative.
            ImportedFunctions.dll_SetBkGndColor(_hPlayer, (uint)backColor.ToArgb(), (int)renderTarget);
            Common.CheckResult();
        }

        private MediaInfoLib.MediaInfo mediaInfoDLL = null;

        public void ReadMediaInfoExt()
        {
            if (!_opened) return;

            // The MediaInfo instance is created lazily and reused across calls; each successful
            // Open is paired with Close.
            if (mediaInfoDLL == null)
                mediaInfoDLL = new MediaInfoLib.MediaInfo();
            // Names containing "://" are treated as network URLs and skipped, so only local files
            // are opened with MediaInfo.
            if (_name.IndexOf("://") == -1 && mediaInfoDLL.Open(_name) == 1)
            {
                try
                {
                    String str = mediaInfoDLL.Get(StreamKind.Video, 0, "FrameRate");
                    // The frame rate is parsed with the invariant culture because MediaInfo writes
                    // a dot as the decimal separator. If the string is empty or unparsable, the
                    // exception is swallowed and _frameRate keeps its previous value.
                    _frameRate = Double.Parse(str, System.Globalization.CultureInfo.InvariantCulture);
                }
                catch (Exception) {}
                mediaInfoDLL.Close();
            }
        }

        /// <summary>
        /// Gets format, video and audio information about the opened file.
        /// </summary>
        /// <returns>MediaInfo Class</returns>
        public DraneNia.Core.MediaInfo GetMediaInfo()
        {
            if (_opened)
            {
                DraneNia.Core.MediaInfo info = new DraneNia.Core.MediaInfo();
                //  get format info
                FormatInfoUnmanaged tmpFormat = new FormatInfoUnmanaged();
                // The native call writes strings into these caller-allocated 256-byte buffers, so
                // they must exist before the call and be freed afterwards.
                tmpFormat.name = Marshal.AllocCoTaskMem(256);
                tmpFormat.format = Marshal.AllocCoTaskMem(256);
                try
                {
                    ImportedFunctions.dll_GetFormatInfo(_hPlayer, ref tmpFormat);
                    Common.CheckResult();
                    info.Format.name = _name;
                    // The format string is read as ANSI, one byte per character, unlike the wide
                    // strings used for file paths.
                    info.Format.format = Marshal.PtrToStringAnsi(tmpFormat.format);
                    info.Format.duration = tmpFormat.duration;

                    //  get video info
                    ImportedFunctions.dll_GetStreamInfo(_hPlayer, info.Video);
                    Common.CheckResult();

                    //  get audio info
                    ImportedFunctions.dll_GetStreamInfo(_hPlayer, info.Audio);
                    Common.CheckResult();
                }
                finally
                {
                    // Freed also when a CheckResult above throws.
                    Marshal.FreeCoTaskMem(tmpFormat.name);
                    Marshal.FreeCoTaskMem(tmpFormat.format);
                }

                // A frame rate read by ReadMediaInfoExt overrides the one reported by the native
                // engine. Zero means none was read, because Open resets it to 0.
                if(_frameRate != 0.0)
                {
                    info.Video.frameRate = _frameRate;
                }

                return info;
            }
            else
            {
                throw new Exception("File is not opened");
            }
        }

        /// <summary>
        /// Gets the playback stats.
        /// </summary>
        public PlaybackStats GetPlaybackStats()
        {
            // When nothing is open, a default stats object is returned instead of throwing.
            PlaybackStats stats = new PlaybackStats();
            if (_opened)
            {
                ImportedFunctions.PlaybackStatsUnmanaged p = new ImportedFunctions.PlaybackStatsUnmanaged();
                ImportedFunctions.dll_GetStats(_hPlayer, ref p);
                stats.RealFramerate = p.playbackFps;
                stats.StreamFramerate = p.streamFps;
                // A stream rate of zero or less yields 0 percent instead of dividing by zero.
                if (p.streamFps > 0.0)
                {
                    // For example, playback at 24 fps on a 30 fps stream gives 80 percent.
                    stats.FrameratePercent = 100.0 * p.playbackFps / p.streamFps;
                }
                else
                {
                    stats.FrameratePercent = 0.0;
                }

                // The percentage is capped at 100 when playback runs faster than the stream rate.
                if (stats.FrameratePercent > 100.0)
                    stats.FrameratePercent = 100.0;

                stats.inProcessing = p.inProcessing;
            }

            return stats;
        }

        /// <summary>
        /// Returns the current video size.
        /// </summary>
        public Size GetVideoSize()
        {
            // Returns an empty size when nothing is open.
            if (_opened)
            {
                VideoStreamInfo info = new VideoStreamInfo();

                ImportedFunctions.dll_QueryStreamInfo(_hPlayer, info);
                Common.CheckResult();
                return info.Size;
            }
            else
            {
                return new Size();
            }
        }

        /// <summary>
        /// Returns 0 when nothing is open.
        /// </summary>
        public double GetPosition()
        {
            double position = 0;
            if (_opened)
            {
                ImportedFunctions.dll_GetPos(_hPlayer, ref position);
                Common.CheckResult();
            }
            return position;
        }

        /// <summary>
        /// Seeks to an exact position. Position must be expressed between [0,1].
        /// </summary>
        /// <param name="timeStamp">
        /// Position to seek to from [0,1].
        /// </param>
        public void Seek(double timeStamp)
        {
            if (_opened)
            {
                ImportedFunctions.dll_Seek(_hPlayer, timeStamp);
                Common.CheckResult();
            }
        }

        /// <summary>
        /// End of stream.
        /// </summary>
        public bool GetEOS()
        {
            if (_opened)
            {
                bool eos = false;
                ImportedFunctions.dll_GetEos(_hPlayer, ref eos);
                Common.CheckResult();
                return eos;
            }
            else
            {
                throw new Exception("File is not opened");
            }
        }

        public bool Playing
        {
            get { return _playing; }
        }

        public bool Opened
        {
            get { return _opened; }
        }

        public void Snapshot(string fileName, int width, int height, bool enhanced)
        {
            ImportedFunctions.dll_Snapshot(_hPlayer, fileName, width, height, enhanced);
            Common.CheckResult();
        }

        /// <summary>
        /// Gets or sets the line position.
        /// </summary>
        /// <value>The line position.</value>
        public int LinePosition
        {
            get
            {
                // A negative _lineX means no compare bar; the negated comparison also maps NaN to
                // -1, which can arise when the render rect width is zero in the setter.
                if (!(_lineX >= 0))
                    return -1;
                // The stored position is a fraction of the render rect width. For example, 0.5 on
                // a rect with Left 20 and Width 640 gives pixel 340.
                return (int)(_lineX * _dstRect.Width + _dstRect.Left);
            }
            set
            {
                // The bar can only be moved by pixel while compare mode is on; otherwise the
                // assignment is ignored.
                if (_compareMode)
                {
                    // The pixel value is converted back to a fraction of the render rect, so the
                    // bar keeps its relative place when the rect is resized. For example, 340 with
                    // Left 20 and Width 640 gives 0.5.
                    _lineX = (float)(value - _dstRect.Left) / (float)_dstRect.Width;
                    ImportedFunctions.dll_SetCompare(_hPlayer, value);
                    Common.CheckResult();
                }
            }
        }

        /// <summary>
        /// Gets the filter config associated with this video. 
        /// </summary>
        /// <returns> The Filter Config </returns>
        public FilterConfig GetFilterConfig()
        {
            IntPtr filterPtr = new IntPtr();
            ImportedFunctions.dll_GetFilterConfig(_hPlayer, ref filterPtr);
            Common.CheckResult();
            // A null native handle means there is no configuration, and null is returned.
            if (filterPtr != new IntPtr())
            {
                return new FilterConfig(filterPtr);
            }
            return null;
        }

        public void SetFilterConfig(FilterConfig filterConfig, Rectangle roi, StreamType streamType)
        {
            ImportedFunctions.RECT roiRect = new ImportedFunctions.RECT();
            roiRect.left = roi.X;
            roiRect.top = roi.Y;
            roiRect.right = roi.Right;
            roiRect.bottom = roi.Bottom;
            // filterConfig must not be null; its Handle is passed straight to native code.
            ImportedFunctions.dll_SetFilterConfig(_hPlayer, filterConfig.Handle, roiRect, (int)streamType);
            Common.CheckResult();
        }

        public string VideoName { get { return _name; } set { _name = value; } }

        public void Open(string fileName, string pchainPath, Common.QualitySettings settings)
        {
            //  create new _hPlayer if not created
            if (_hPlayer == new IntPtr())
            {
                try
                {
                    ImportedFunctions.dll_Create(ref _hPlayer, _parentControl.Handle);
                    Common.CheckResult();
                }
                catch (Exception e)
                {
                    // A Direct3D failure is reported to the user and tolerated, so opening
                    // continues; any other failure is rethrown.
                    if (e.Message == "D3D_FAIL")
                    {
                        MessageBox.Show("Failed to initialize Direct3D rendering mode. " +
                                        "Playback might be significantly slower in compatibility mode. " +
                                        "Please check your graphics card settings.");
                    }
                    else
                    {
                        // Rethrowing with "throw e" resets the stack trace to this point.
                        throw e;
                    }
                }

                // The CUDA device is applied right after creation. The wrapper skips the call if
                // the handle is still zero.
                setCUDADevice(CUDADeviceId);
            }

            // The secondary renderer is attached only once per native player. The flag is set even
            // after a tolerated Direct3D failure, so the add is not retried.
            if (_secondaryPlayer != null && !_hasSecondaryPlayer)
            {
                try
                {
                    ImportedFunctions.dll_AddRenderer(_hPlayer, _secondaryPlayer.Handle);
                    Common.CheckResult();
                }
                catch (Exception e)
                {
                    if (e.Message == "D3D_FAIL")
                    {
                        MessageBox.Show("Failed to initialize Direct3D rendering mode. " +
                                        "Playback might be significantly slower in compatibility mode. " +
                                        "Please check your graphics card settings.");
                    }
                    else
                    {
                        throw e;
                    }
                }
                _hasSecondaryPlayer = true;
            }
            
            ImportedFunctions.dll_Open(_hPlayer, fileName, pchainPath, ref settings);
            Common.CheckResult();

            // The callback is registered after every open, using the same stored delegate
            // instance, so native events reach OnPlayerEvent for the newly opened content.
            ImportedFunctions.dll_PlayerSetCallback(_hPlayer, PlayerCallback);

            // A new open clears the cached MediaInfo frame rate, so the previous file's value is
            // not reused.
            _frameRate = 0.0;
            _name = fileName;
            // Opened is set only after the native open and callback registration succeed; if
            // CheckResult throws, the wrapper stays closed.
            _opened = true;

            Console.WriteLine("DUMP CREATED");
        }

        public void Close()
        {
            //  close _hPlayer if it's opened and not null
            if (_opened)
            {
                // State is cleared before the native close, so if CheckResult throws, the wrapper
                // already counts as closed.
                _opened = false;
                _playing = false;
                _name = "";
                ImportedFunctions.dll_Close(_hPlayer);
                Common.CheckResult();
            }
        }

        public void Play()
        {
            // Play and Pause do not check the opened state; they pass the handle as it is to
            // native code.
            ImportedFunctions.dll_Play(_hPlayer);
            Common.CheckResult();
            _playing = true;
        }

        public void Pause()
        {
            ImportedFunctions.dll_Pause(_hPlayer);
            Common.CheckResult();
            _playing = false;
        }

        public void Destroy()
        {
            if (_hPlayer != new IntPtr())
            {
                // Open content is closed before the native player is destroyed, and the handle is
                // zeroed so a second Destroy does nothing. The next native player gets the secondary
                // renderer again.
                Close();
                ImportedFunctions.dll_Destroy(_hPlayer);
                Common.CheckResult();
                _hPlayer = new IntPtr();
                _hasSecondaryPlayer = false;
            }
        }

        /// <summary>
        /// Renders the current frame to an original and an enhanced image file.
        /// </summary>
        /// <param name="origFileName">Original Asset name.</param>
        /// <param name="enhFileName">Enhanced Asset Name.</param>
        /// <param name="frameSize">Video Width and Height values.</param>
        public void RenderImages(string origFileName, string enhFileName, Size frameSize)
        {
            ImportedFunctions.dll_RenderImages(_hPlayer, origFileName, enhFileName);
            Common.CheckResult();
        }

        /// <summary>
        /// Locks the frame.  This will freeze the video on the current frame.
        /// </summary>
        /// <param name="locked">if set to <c>true</c> the frame is locked.</param>
        public void LockFrame(bool locked)
        {
            // Locking only needs a created player, not open content.
            if (_hPlayer != new IntPtr())
            {
                ImportedFunctions.dll_LockFrame(_hPlayer, locked);
                Common.CheckResult();
            }
        }

        /// <summary>
        /// Steps forward one frame.
        /// </summary>
        public void StepForward()
        {
            if (_opened)
            {
                ImportedFunctions.dll_Step(_hPlayer);
                Common.CheckResult();
            }
        }

        /// <summary>
        /// Shows the capture dialog.
        /// </summary>
        public void ShowCaptureDialog(CaptureDialogs iDialog)
        {
            // Property type 1 is passed as it is to native code; iDialog selects the dialog.
            ImportedFunctions.dll_ShowCaptureDialog(_hPlayer, _parentControl.Handle, 1, (int)iDialog);
            Common.CheckResult();
        }

        /// <summary>
        /// Shows the crossbar dialog.
        /// </summary>
        public void ShowCrossbarDialog()
        {
            if (_opened)
            {
                ImportedFunctions.dll_ShowCrossbarDialog(_hPlayer, _parentControl.Handle);
                Common.CheckResult();
            }
        }

        /// <summary>
        /// Determines whether [has crossbar].
        /// </summary>
        /// <returns>
        /// 	<c>true</c> if [has crossbar]; otherwise, <c>false</c>.
        /// </returns>
        public bool HasCrossbar()
        {
            bool result = false;
            if (_opened)
            {
                ImportedFunctions.dll_HasCrossbar(_hPlayer, ref result);
                Common.CheckResult();
            }
            return result;
        }

        public void SetCapture(string outputFileNameO, string outputFileNameE, ref Common.QualitySettings settings)
        {
            ImportedFunctions.dll_SetCapture(_hPlayer, outputFileNameO, outputFileNameE, ref settings);
            Common.CheckResult();
        }

        /// <summary>
        /// Handler for internal _hPlayer events.
        /// </summary>
        /// <param name="eventType">Event type.</param>
        /// <param name="status">Event arguments.</param>
        private void OnPlayerEvent(EventType eventType, Common.ProcessingStatus status)
        {
            // This runs on a native thread; each branch forwards to a raiser that, when async,
            // marshals to the UI thread with BeginInvoke on the parent control. Event types not
            // listed here are ignored.
            switch (eventType)
            {
                case EventType.StartProcessing:
                    {
                        this.OnReprocessStarted(true);
                        break;
                    }
                case EventType.EndProcessing:
                    {
                        this.OnReprocessStopped(true);
                        break;
                    }
                case EventType.ProcessingError:
                    {
                        this.OnReprocessError(status, true);
                        break;
                    }
                case EventType.EndPaint:
                    {
                        this.OnEndPaint();
                        break;
                    }
            }
        }

        /// <summary>
        /// Triggers ReprocessStarted
        /// </summary>
        /// <param name="async">
        /// Indiciates whether to send event asynchronously.
        /// </param>
        public void OnReprocessStarted(bool async)
        {
            if (ReprocessStarted != null)
            {
                if (async)
                {
                    // BeginInvoke posts to the parent control's thread and returns at once, so the
                    // native callback is not blocked by UI handlers. It requires the parent
                    // control's window handle to exist.
                    _parentControl.BeginInvoke(ReprocessStarted, this, null);
                }
                else
                {
                    // Synchronous raise on the caller's thread; it passes null instead of
                    // EventArgs.Empty.
                    ReprocessStarted(this, null);
                }
            }
        }

        /// <summary>
        /// Triggers ReprocessStopped
        /// </summary>
        /// <param name="async">
        /// Indiciates whether to send event asynchronously.
        /// </param>
        public void OnReprocessStopped(bool async)
        {
            if (ReprocessStopped != null)
            {
                if (async)
                {
                    _parentControl.BeginInvoke(ReprocessStopped, this, null);
                }
                else
                {
                    ReprocessStopped(this, null);
                }
            }
        }

        /// <summary>
        /// Triggers ReprocessError
        /// </summary>
        /// <param name="status">
        /// Processing status/error.
        /// </param>
        /// <param name="async">
        /// Indiciates whether to send event asynchronously.
        /// </param>
        public void OnReprocessError(Common.ProcessingStatus status, bool async)
        {
            if (ReprocessError != null)
            {
                if (async)
                {
                    _parentControl.BeginInvoke(ReprocessError, this, new ReprocessErrorEventArgs(status));
                }
                else
                {
                    ReprocessError(this, new ReprocessErrorEventArgs(status));
                }
            }
        }

        /// <summary>
        /// Triggers EndPaint
        /// </summary>
        public void OnEndPaint()
        {
            if (EndPaint != null)
            {
                // EndPaint is always raised asynchronously through the parent control, because it
                // arrives from the native callback thread and handlers may touch the window.
                _parentControl.BeginInvoke(EndPaint, this, null);
            }
        }

        /// <summary>
        /// Gets the param.
        /// </summary>
        /// <param name="filterName">Name of the filter.</param>
        /// <param name="paramName">Name of the param.</param>
        public string getParam(string filterName, string paramName)
        {
            if (_hPlayer != new IntPtr())
            {
                // The native side writes into this caller-owned buffer; 256 characters is the
                // capacity passed to it. No result code is checked here.
                StringBuilder paramValue = new StringBuilder(256);
                ImportedFunctions.dll_PlayerGetParam(_hPlayer, filterName, paramName, paramValue);
                return paramValue.ToString();
            }
            // An empty string is returned when no native player exists.
            return "";
        }

        public int getCUDADevice()
        {
            // Returns 0 when no native player exists.
            int devid = 0;

            if (_hPlayer != new IntPtr())
            {
                ImportedFunctions.dll_CUDAGetDevice(_hPlayer, ref devid);
            }

            return devid;
        }

        public void setCUDADevice(int devid)
        {
            if (_hPlayer != new IntPtr())
            {
                ImportedFunctions.dll_CUDASetDevice(_hPlayer, devid);
            }
        }

        /// <summary>
        /// The native player event types, used when the callback fires.
        /// </summary>
        public enum EventType
        {
            StartProcessing,
            EndProcessing,
            ProcessingError,
            EndPaint,
        }

        public Control SecondaryPlayer
        {
            get { return _secondaryPlayer; }
            set { _secondaryPlayer = value; }
        }
        private Control _secondaryPlayer = null;
        #endregion
    }
}
