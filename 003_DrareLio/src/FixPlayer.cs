/*
 * Hosts the player surface, timeline, volume bar and action buttons as a child form, and keeps
 * them in step with the FixConfig that describes the current filters. Open loads a file, sizes the
 * timeline in milliseconds and enables the actions; Close undoes this and raises FileClosed.
 * Timeline selection changes are passed to the player in seconds and raise TrimRotateModified,
 * while ApplyFilterConfig decides whether the GPU may be used and attaches or detaches the
 * filters. SetupDesktop has to run before Open and before any volume change, because both read or
 * write desktopConfig. FixPlayer_Shown subscribes to the batch processing events, which can reopen
 * the file on the CPU.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DraneNia.Core;
using DraneNia.Player;
using DraneNia.Tools;
using DrareLio.Controls;
using DrareLio.Shell;
using DrareLio.Shell.Types;
using DrareLio.Share;
using TalvaTia;
using DrareLio.Properties;
using static DraneNia.Core.Common;
using ResourceLoader;

namespace DrareLio
{
    public partial class FixPlayer : Form
    {
        public event EventHandler FileOpened;
        public event EventHandler FileClosed;
        /// <summary>
        /// Current filter settings. Rotate, the crop handler and HasFilters read it, and it is only
        /// replaced by ApplyFilterConfig while a file is open.
        /// </summary>
        public FixConfig _fixConfig;
        /// <summary>
        /// Set back to false by every successful Open.
        /// </summary>
        public bool SettingsModified;
        public event EventHandler TrimRotateModified;
        public event RecordingVideoEventHandler RecordingVideoStarted;
        public event RecordingVideoEventHandler RecordingVideoFinished;
        /// <summary>
        /// The GPU and live preview flags as last applied. _useGPU can end up false even when true
        /// was asked for, because ApplyFilterConfig may refuse the GPU.
        /// </summary>
        private bool _useGPU;
        private bool _livePreview;
        /// <summary>
        /// Assigned in SetupDesktop. The volume and mute handlers write the user's choices back
        /// into it.
        /// </summary>
        private DesktopConfig desktopConfig;

        public event EventHandler VideoSourceTypeChanged;
        public event EventHandler ProcessingError;

        private SourceType sourceType;
        /// <summary>
        /// Public so a host can supply its own full screen action. When it is null, EnableActions
        /// falls back to the menu item and the decorator's button.
        /// </summary>
        public ActionItem actionFullScreen;
        /// <summary>
        /// Each of these is built in the constructor from one menu item and one button, so one
        /// object covers both controls for enabling and checking.
        /// </summary>
        private ActionItem actionRotate;
        private ActionItem actionSnapshot;
        private ActionItem actionCompare;
        private ActionItem actionLoop;
        private ActionItem actionPlay;
        public CarmelPlayerDecorator playerDecorator;
        private SelectTool selectTool;
        /// <summary>
        /// Read once from the ini file in the constructor. When set, Close appends playback
        /// statistics to a profile file.
        /// </summary>
        private bool _profiling;
        /// <summary>
        /// Raises VideoSourceTypeChanged only when the value actually changes, with null event
        /// arguments.
        /// </summary>
        public SourceType VideoSourceType
        {
            get { return sourceType; }
            set
            {
                if (sourceType != value)
                {
                    sourceType = value;
                    if (VideoSourceTypeChanged != null)
                        VideoSourceTypeChanged(this, null);
                }
            }
        }

        /// <summary>
        /// True when a file is open, a config exists, and there are filters or a trimmed section. A
        /// SelectionEnd of 0 means "to the end", so with a 90 s clip an end of 60 counts as
        /// trimming, while 0 or 90 does not.
        /// </summary>
        public bool HasFilters
        {
            get { return player.Opened && _fixConfig != null && (_fixConfig.HasFilters || player.SelectionStart > 0 || (player.SelectionEnd != 0 && player.SelectionEnd < player.MediaInfo.Format.duration)); }
        }

        /// <summary>
        /// Disabling compare also unchecks it and turns compare mode off. Enabling keeps the
        /// previous check state, so compare mode follows it again.
        /// </summary>
        private void EnableCompare(bool enableCompare)
        {
            actionCompare.Checked = enableCompare ? actionCompare.Checked : false;
            CompareMode = actionCompare.Checked;
            actionCompare.Enabled = enableCompare;
        }

        public void EnableActions()
        {
            EnableActions(player.Opened);
        }

        /// <summary>
        /// Compare needs an open file and filters other than rotation. Rotation alone gives nothing
        /// to compare.
        /// </summary>
        private void EnableActions(bool enable)
        {
            bool enableHasFilters = _fixConfig != null && _fixConfig.HasFiltersExcludingRotate;
            enableHasFilters = enable ? enableHasFilters : false;

            // Device sources can't seek, so Beginning and Loop stay disabled for them even when a
            // stream is open.
            buttonBeginning.Enabled = enable && VideoSourceType != SourceType.Device;
            trackTimeline.Enabled = enable;

            if (actionFullScreen != null)
            {
                actionFullScreen.Enabled = enable;
            }
            else
            {
                fullScreenToolStripMenuItem.Enabled = enable;
                if (playerDecorator != null && playerDecorator.buttonFullScreen != null)
                    playerDecorator.buttonFullScreen.Enabled = enable;
            }

            actionRotate.Enabled = enable;
            actionSnapshot.Enabled = enable;

            EnableCompare(enableHasFilters);

            actionLoop.Enabled = enable && VideoSourceType != SourceType.Device;
            actionPlay.Enabled = enable;
            playVolumeMenuItem.Enabled = enable;
            editStartSectionMenuItem.Enabled = enable;
            editEndSectionMenuItem.Enabled = enable;
            editResetSectionMenuItem.Enabled = enable;
            viewZoomInMenuItem.Enabled = enable;
            viewZoomOutMenuItem.Enabled = enable;
            viewFitToWindowMenuItem.Enabled = enable;
        }

        /// <summary>
        /// This Close hides Form.Close, so only calls made through a FixPlayer reference reach it.
        /// The profile is saved before player.Close because SaveProfile reads the player's
        /// statistics and media info.
        /// </summary>
        public void Close()
        {
            EnableActions(false);
            if (_profiling)
                SaveProfile();
            player.Close(true);
            ResetTimeline();
            SkinPlayButton(false);
            if (FileClosed != null)
                FileClosed(this, null);
        }

        /// <summary>
        /// TopLevel is set to false so the form can sit inside another control and fill it.
        /// </summary>
        public FixPlayer()
        {
            InitializeComponent();

            TopLevel = false;
            Dock = DockStyle.Fill;

            // The action items must exist before EnableActions, which dereferences every one of
            // them. No file is open yet, so every action starts disabled.
            actionRotate = new ActionItem(editRotateMenuItem, buttonRotate);
            actionSnapshot = new ActionItem(movieCaptureSnapshotMenuItem, buttonSnapshot);
            actionCompare = new ActionItem(viewCompareMenuItem, buttonCompare);
            actionLoop = new ActionItem(movieLoopPlaybackMenuItem, checkBoxLoop);
            actionPlay = new ActionItem(moviePlayMenuItem, buttonPlay);
            EnableActions();

            labelPosition.Text = "";

            playerDecorator = new CarmelPlayerDecorator(this, this);
            playerDecorator.ButtonFullScreenClick += new EventHandler(playerDecorator_ButtonFullScreenClick);
            player.LimitZoomToWindow = true;

            System.IniFiles.IniFile iniFile = new System.IniFiles.IniFile(CustomConstants.LocalApplicationData + @"\vReveal.ini");
            // Profiling is on only when the stored value is exactly the string "true".
            _profiling = iniFile.GetString("General", "profiling", "false") == "true";

            selectTool = new SelectTool(player);
            selectTool.SelectionChanged += new EventHandler(selectTool_SelectionChanged);

            trackTimeline.MarkersVisible = true;
            trackTimeline.SelectionStart = 0;
            trackTimeline.SelectionEnd = trackTimeline.Maximum;
        }

        /// <summary>
        /// Puts the timeline back to its 1000 placeholder range with the whole range selected, and
        /// the label to "0:00:00 / 0:00:00".
        /// </summary>
        private void ResetTimeline()
        {
            trackTimeline.Value = 0;
            trackTimeline.Maximum = 1000;
            trackTimeline.SelectionStart = 0;
            trackTimeline.SelectionEnd = trackTimeline.Maximum;
            labelPosition.Text = TimestampToString(0, false) + " / " + TimestampToString(0, false);
        }

        public MediaInfo MediaInfo
        {
            get { return player.MediaInfo; }
        }

        /// <summary>
        /// Any exception in the steps below is caught here. The raw exception text is shown first,
        /// then a localized invalid-file dialog. Its Abort result opens a support page in the
        /// browser, and browser failures are ignored.
        /// </summary>
        internal void Open(string fileName)
        {
            try
            {
                if (player.Opened)
                    player.Close(true);

                string playerConfigFileName = CustomConstants.LocalApplicationData + "\\pchain_p.ini";
                // Rewrites the pipeline config file at the path that is then passed to
                // player.Open.
                FixConfig.CreatePChain(playerConfigFileName, false, false);

                QualitySettings settings = new QualitySettings();
                settings.mediaLooksPriority = desktopConfig.mediaLooksPriority;
                player.CUDADeviceId = desktopConfig.CUDADeviceId;

                player.Open(fileName, playerConfigFileName, settings);

                if (fileName.StartsWith("dev://"))
                    VideoSourceType = SourceType.Device;
                else
                    VideoSourceType = SourceType.File;

                // The new player gets the volume bar's level, or 0 when muted. The bar's own value
                // is left as it is, so unmuting restores it.
                if (!volumeBar.Mute)
                    player.Volume = volumeBar.Value;
                else
                    player.Volume = 0;
                selectTool.Zoom = player.Zoom;

                // The timeline counts milliseconds, so a 90 s clip gives a Maximum of 90000. The
                // whole new clip is selected.
                trackTimeline.Maximum = (int)(player.MediaInfo.Format.duration * 1000);
                ResetSection();
                labelPosition.Text = TimestampToString(0, false) + " / " + TimestampToString(player.MediaInfo.Format.duration, false);

                EnableActions();
                SettingsModified = false;
                if (FileOpened != null)
                    FileOpened(this, null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                string message = Localization.useString("strNotValidVideoFile");
                ExceptionForm invalidFileMessageBox = new ExceptionForm();
                invalidFileMessageBox.LinkText = Localization.useString("strLearn");
                invalidFileMessageBox.Message = message;
                if (invalidFileMessageBox.ShowDialog() == DialogResult.Abort)
                {
                    try
                    {
                        HttpHelper.OpenInBrowser("http://www.video-product.example/support");
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// The hours, minutes and seconds come from the truncated whole seconds, and the hundredths
        /// from the fraction. For 3725.37 this gives h=1, m=2, s=5, ss=37, so "1:02:05", or
        /// "1:02:05.37" with showMsec.
        /// </summary>
        private string TimestampToString(double timestamp, bool showMsec)
        {
            int h = (int)timestamp / 60 / 60;
            int m = (int)timestamp / 60 % 60;
            int s = (int)timestamp % 60;
            int ss = (int)(timestamp * 100) % 100;

            return showMsec ?
                String.Format("{0:0}:{1:00}:{2:00}.{3:00}", h, m, s, ss) :
                String.Format("{0:0}:{1:00}:{2:00}", h, m, s);
        }

        /// <summary>
        /// The player reports seconds and the timeline counts milliseconds, so 12.345 s moves the
        /// thumb to 12345.
        /// </summary>
        private void player_PositionChanged(object sender, EventArgs e)
        {
            trackTimeline.Value = (int)(player.Position * 1000);
            labelPosition.Text = TimestampToString(player.Position, false) + " / " + TimestampToString(player.MediaInfo.Format.duration, false);
        }

        /// <summary>
        /// The crop is kept in unrotated video coordinates: the on-screen selection is rotated back
        /// by 360 minus the current angle. _fixConfig has to be set before any selection change.
        /// </summary>
        private void selectTool_SelectionChanged(object sender, EventArgs e)
        {
            _fixConfig.cropRectangle = SelectTool.RotateRect(selectTool.Selection, player.VideoSize, 360 - _fixConfig.rotateAngle);
        }

        /// <summary>
        /// Does nothing when no file is open, so in that case the config is not stored either.
        /// Otherwise the config is applied with the current GPU and preview flags, and compare
        /// availability is then taken from the new config.
        /// </summary>
        internal void ApplyFilterConfig(FixConfig fixConfig)
        {
            if (player.Opened)
            {
                ApplyFilterConfig(fixConfig, _useGPU, _livePreview);
                bool enableCompare = _fixConfig.HasFiltersExcludingRotate;
                EnableCompare(enableCompare);
            }
        }

        /// <summary>
        /// The setter goes through ApplyFilterConfig, so reading it back can return false after
        /// true was assigned while a file is open.
        /// </summary>
        internal bool UseGPU
        {
            get { return _useGPU; }
            set { ApplyFilterConfig(_fixConfig, value, _livePreview); }
        }

        internal bool LivePreview
        {
            get { return _livePreview; }
            set { ApplyFilterConfig(_fixConfig, _useGPU, value); }
        }

        /// <summary>
        /// ApplyFilterConfig compares GPU_MEMORY_512_MIN with CUDA.TotalGPUMemory for the player's
        /// device.
        /// </summary>
        public const int GPU_MEMORY_512_MIN = 480;
        public const int GPU_MEMORY_512_MAX = 560;

        /// <summary>
        /// GPU use is refused when the device memory is below GPU_MEMORY_512_MIN and the video is
        /// taller than 720 lines, or when a batch job is busy. For a 1080-line video on such a
        /// device, _useGPU is stored as false. The three fields are stored even when no file is
        /// open.
        /// </summary>
        private void ApplyFilterConfig(FixConfig fixConfig, bool useGPU, bool livePreview)
        {
            if (player.Opened)
            {
                if (CUDA.TotalGPUMemory(player.CUDADeviceId) < GPU_MEMORY_512_MIN && player.MediaInfo.Video.Height > 720)
                {
                    useGPU = false;
                }
                if (useGPU)
                {
                    if (ProcessVideoEx.Instance != null && ProcessVideoEx.Instance.Busy())
                        useGPU = false;
                }
                if (player.Opened && fixConfig != null)
                {
                    FilterConfig filterConfig = player.GetFilterConfig();
                    // With live preview the filters are built into the player's filter config.
                    // Without it they are detached. The rotate angle is passed in both cases, so
                    // rotation still shows without preview.
                    if (livePreview)
                        fixConfig.SetupFilters(filterConfig, useGPU, true);
                    else
                        fixConfig.DetachFilters(filterConfig);
                    player.SetFilterConfig(filterConfig, fixConfig.rotateAngle, Rectangle.Empty, StreamType.video);
                }
            }

            _fixConfig = fixConfig;
            _useGPU = useGPU;
            _livePreview = livePreview;
        }

        /// <summary>
        /// The setter writes the player and the button only when they differ from the value, so
        /// setting the same value again leaves both untouched.
        /// </summary>
        public bool CompareMode
        {
            get
            {
                return player.CompareMode;
            }
            set
            {
                if (player.CompareMode != value)
                {
                    player.CompareMode = value;
                }
                if (buttonCompare.Checked != value)
                {
                    buttonCompare.Checked = value;
                }
            }
        }

        /// <summary>
        /// Converts the thumb's milliseconds to seconds for the seek. 45500 seeks to 45.5 s.
        /// Nothing happens when no file is open.
        /// </summary>
        private void trackTimeline_PositionChanged(object sender, EventArgs e)
        {
            if (player.Opened)
            {
                double position = trackTimeline.Value / 1000.0;
                player.Seek(position);
            }
        }

        private void buttonPlay_Click(object sender, EventArgs e)
        {
            PlayToggle();
        }

        /// <summary>
        /// Pause and Play also reskin the button, so its icon always shows the action the next
        /// click will take.
        /// </summary>
        public void Pause()
        {
            player.Pause();
            SkinPlayButton(false);
        }

        public void Play()
        {
            player.Play();
            SkinPlayButton(true);
        }

        /// <summary>
        /// Does nothing without an open file and otherwise switches on the player's actual playing
        /// state.
        /// </summary>
        internal void PlayToggle()
        {
            if (!player.Opened)
                return;

            if (player.Playing)
            {
                Pause();
            }
            else
            {
                Play();
            }
        }

        /// <summary>
        /// The down, over and down-over icons are cleared because the designer sets them to the
        /// play icon, which would otherwise show on hover or press while playing. Refresh redraws
        /// the button at once.
        /// </summary>
        private void SkinPlayButton(bool playing)
        {
            if (playing)
            {
                buttonPlay.ImageIconDown = null;
                buttonPlay.ImageIconOver = null;
                buttonPlay.ImageIconDownOver = null;
                buttonPlay.ImageIcon = Resources.pause_icon;
                buttonPlay.ImageIconDisabled = Resources.pause_icon_disabled;
                toolTip1.SetToolTip(this.buttonPlay, Localization.useString("strToolTipPause"));

                this.buttonPlay.Refresh();
            }
            else
            {
                buttonPlay.ImageIconDown = null;
                buttonPlay.ImageIconOver = null;
                buttonPlay.ImageIconDownOver = null;
                buttonPlay.ImageIcon = Resources.play_icon;
                buttonPlay.ImageIconDisabled = Resources.play_icon_disabled;
                toolTip1.SetToolTip(this.buttonPlay, Localization.useString("strToolTipPlay"));

                this.buttonPlay.Refresh();
            }
        }

        private void playerDecorator_ButtonFullScreenClick(object sender, EventArgs e)
        {
            FullScreen = !FullScreen;
        }

        private void buttonZoomOut_Click(object sender, EventArgs e)
        {
            ZoomOut();
        }

        private void buttonZoomIn_Click(object sender, EventArgs e)
        {
            ZoomIn();
        }

        private void buttonRotate_Click(object sender, EventArgs e)
        {
            Rotate();
        }

        private void buttonSnapshot_Click(object sender, EventArgs e)
        {
            SaveSnapshot();
        }

        private void editCrop43MenuItem_Click(object sender, EventArgs e)
        {

        }

        private void editCrop169MenuItem_Click(object sender, EventArgs e)
        {

        }

        private void editRotateMenuItem_Click(object sender, EventArgs e)
        {
            Rotate();
        }

        private void viewFitToWindowMenuItem_Click(object sender, EventArgs e)
        {
            FitToWindow();
        }

        private void viewZoomOutMenuItem_Click(object sender, EventArgs e)
        {
            ZoomOut();
        }

        private void viewZoomInMenuItem_Click(object sender, EventArgs e)
        {
            ZoomIn();
        }

        private void movieCaptureSnapshotMenuItem_Click(object sender, EventArgs e)
        {
            SaveSnapshot();
        }

        internal void FitToWindow()
        {
            player.FitWindow();
        }

        internal void ZoomIn()
        {
            player.ZoomIn();
        }

        internal void ZoomOut()
        {
            player.ZoomOut();
        }

        /// <summary>
        /// Adding 270 modulo 360 turns the picture a quarter turn the other way on each call: 0,
        /// 270, 180, 90, then 0 again. The crop is recomputed for the new angle before the config
        /// is applied, and TrimRotateModified is raised.
        /// </summary>
        internal void Rotate()
        {
            if (player.Opened)
            {
                _fixConfig.rotateAngle = (_fixConfig.rotateAngle + 270) % 360;
                _fixConfig.cropRectangle = SelectTool.RotateRect(selectTool.Selection, player.VideoSize, 360 - _fixConfig.rotateAngle);
                ApplyFilterConfig(_fixConfig, _useGPU, _livePreview);
                OnTrimRotateModified();
            }
        }

        /// <summary>
        /// The value is in seconds. The setter truncates to whole milliseconds, so 1.2345 s becomes
        /// 1234.
        /// </summary>
        public double SelectionStart
        {
            get
            {
                return trackTimeline.SelectionStart / 1000.0;
            }
            set
            {
                trackTimeline.SelectionStart = (int)(value * 1000);
            }
        }

        /// <summary>
        /// 0 means "to the end of the clip". With a Maximum of 90000, an end at 90000 reads as 0,
        /// setting 0 stores 90000, and setting 30.5 stores 30500.
        /// </summary>
        public double SelectionEnd
        {
            get
            {
                return (trackTimeline.SelectionEnd == trackTimeline.Maximum) ? 0 : trackTimeline.SelectionEnd / 1000.0;
            }
            set
            {
                trackTimeline.SelectionEnd = (value == 0) ? trackTimeline.Maximum : (int)(value * 1000);
            }
        }

        /// <summary>
        /// Measured on the raw timeline values, so an end at Maximum counts fully: 0 to 90000 gives
        /// 90 s. With the selection turned off, the whole duration is returned.
        /// </summary>
        public double SelectionRange
        {
            get
            {
                if (trackTimeline.Selection)
                    return (trackTimeline.SelectionEnd - trackTimeline.SelectionStart) / 1000.0;
                else
                    return MediaInfo.Format.duration;
            }
        }

        /// <summary>
        /// The start moves to the playhead only if the playhead is before the current end. At 20 s
        /// with an end of 60000, the start becomes 20000. At or after the end, nothing changes.
        /// </summary>
        public void StartSection()
        {
            if (trackTimeline.SelectionEnd > (int)(player.Position * 1000))
                trackTimeline.SelectionStart = (int)(player.Position * 1000);
        }

        /// <summary>
        /// The end moves only if the playhead is after the start. The timeline's selection is
        /// switched on either way.
        /// </summary>
        public void EndSection()
        {
            if (trackTimeline.SelectionStart < (int)(player.Position * 1000))
                trackTimeline.SelectionEnd = (int)(player.Position * 1000);
            trackTimeline.Selection = true;
        }

        public void ResetSection()
        {
            trackTimeline.SelectionStart = 0;
            trackTimeline.SelectionEnd = trackTimeline.Maximum;
        }

        /// <summary>
        /// UpdateSelectionRect reads cropMode to choose between no crop rectangle and a centred 4:3
        /// or 16:9 one.
        /// </summary>
        enum CropMode
        {
            None,
            Crop16x9,
            Crop4x3,
        }
        CropMode cropMode;

        public void Crop4x3(bool cropOn)
        {
        }

        private void Crop16x9(bool cropOn)
        {
        }

        void UpdateSelectionRect()
        {
            switch (cropMode)
            {
                case CropMode.None:
                    selectTool.Selection = Rectangle.Empty;
                    break;
                case CropMode.Crop4x3:
                    UpdateSelectionRect(4, 3);
                    break;
                case CropMode.Crop16x9:
                    UpdateSelectionRect(16, 9);
                    break;
            }
        }

        /// <summary>
        /// Builds the largest rectangle of the given aspect that fits the video and centres it,
        /// using integer arithmetic that multiplies before dividing. For 1920x1080 at 4:3 the video
        /// is wider, so the size is 1440x1080 at x=240. For 640x480 at 16:9 the size is 640x360 at
        /// y=60.
        /// </summary>
        void UpdateSelectionRect(int xaspect, int yaspect)
        {
            var playerSz = player.VideoSize;

            double playerAspect = (double)playerSz.Width / playerSz.Height;

            selectTool.Aspect = (double)xaspect / yaspect;
            Size sz = new Size();
            if (playerAspect <= selectTool.Aspect)
            {
                sz = new Size(playerSz.Width, playerSz.Width * yaspect / xaspect);
            }
            else
            {
                sz = new Size(playerSz.Height * xaspect / yaspect, playerSz.Height);
            }

            selectTool.MaxSize = playerSz;
            selectTool.Selection = new Rectangle((playerSz.Width - sz.Width) / 2, (playerSz.Height - sz.Height) / 2, sz.Width, sz.Height);
        }


        /// <summary>
        /// Does nothing without an open file. The snapshot is always 1024 lines high, and the width
        /// follows the video aspect rounded up to a multiple of 4. For 16:9, 1820 stays 1820; for
        /// 4:3, 1365 becomes 1368. The + binds before the &amp;.
        /// </summary>
        internal void SaveSnapshot()
        {
            if (!player.Opened)
                return;

            SaveFileDialog sf = new SaveFileDialog();
            sf.DefaultExt = "jpg";
            sf.Filter = "JPEG image(*.jpg)|*.jpg|PNG image(*.png)|*.png|Windows bitmap (*.bmp)|*.bmp";
            if (sf.ShowDialog() == DialogResult.OK)
            {
                double aspect = (double)player.VideoSize.Width / player.VideoSize.Height;

                int height = 1024;
                int width = (int)(height * aspect);
                width = width + 3 & ~3;

                player.Snapshot(sf.FileName, width, height, true);
            }
        }

        private void panelControls_Layout(object sender, LayoutEventArgs e)
        {
        }

        /// <summary>
        /// Centres the control group and the position label horizontally across the form's width
        /// whenever the panel lays out.
        /// </summary>
        private void panelPlayer_Layout(object sender, LayoutEventArgs e)
        {
            panelControls.Left = (Width - panelControls.Width) / 2;
            labelPosition.Left = (Width - labelPosition.Width) / 2;
        }

        /// <summary>
        /// The state lives on the open form named "MainForm". The getter returns false when that
        /// form is missing, and the setter calls SetFullScreen only when the state changes.
        /// </summary>
        public bool FullScreen
        {
            get { return GetFullScreen(); }
            set
            {
                if (FullScreen != value)
                    SetFullScreen(value);
            }
        }

        public bool GetFullScreen()
        {
            MainForm mainForm = Application.OpenForms["MainForm"] as MainForm;
            return mainForm != null && mainForm.FullScreen;
        }

        /// <summary>
        /// Needs MainForm to be open, because the result of the lookup is used without a check.
        /// </summary>
        public void SetFullScreen(bool full)
        {
            MainForm mainForm = Application.OpenForms["MainForm"] as MainForm;
            mainForm.FullScreen = full;
        }

        /// <summary>
        /// The bar appears when the cursor's Y comes within 32 px of the player's bottom, and
        /// disappears when the cursor rises more than 8 px above the bar. With a client height of
        /// 1080 and a 60 px bar, it shows above 1048 and hides below 1012, and the gap stops it
        /// flickering.
        /// </summary>
        private void ShowFullScreenPlayerControls()
        {

            Point mousePosition = System.Windows.Forms.Control.MousePosition;

            if (!panelPlayer.Visible)
            {

                if (mousePosition.Y > player.ClientSize.Height - 32)
                {
                    panelPlayer.Width = Width;
                    panelPlayer.Top = player.Height - panelPlayer.Height;
                    panelPlayer.Visible = true;
                }
            }

            if (panelPlayer.Visible)
            {

                if (mousePosition.Y < player.ClientSize.Height - panelPlayer.Height - 8)
                {
                    panelPlayer.Visible = false;
                }
            }
        }

        private void AudioMuteToggle()
        {
            volumeBar.Mute = !volumeBar.Mute;
        }

        /// <summary>
        /// Steps are 10 on the volume bar, whose designer range is 0 to 100.
        /// </summary>
        private void AudioVolumeUp()
        {
            volumeBar.Value += 10;
        }

        private void AudioVolumeDown()
        {
            volumeBar.Value -= 10;
        }

        /// <summary>
        /// The player is silenced or given the bar level, and the mute state is saved into
        /// desktopConfig.
        /// </summary>
        private void volumeBar_MuteChanged(object sender, EventArgs e)
        {
            player.Volume = volumeBar.Mute ? 0 : volumeBar.Value;
            desktopConfig.volumeMute = volumeBar.Mute;
        }

        /// <summary>
        /// Playback stopped on its own, so the button goes back to the play icon.
        /// </summary>
        private void player_EndOfStream(object sender, EventArgs e)
        {
            SkinPlayButton(false);
        }

        private void checkBoxRatio_4x3_Click(object sender, EventArgs e)
        {
        }

        private void checkBoxRatio_16x9_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Invalidating with true also repaints child controls, such as decorator overlays, at the
        /// new zoom.
        /// </summary>
        private void player_ZoomChanged(object sender, EventArgs e)
        {
            player.Invalidate(true);
        }

        private void player_MouseMove(object sender, MouseEventArgs e)
        {
            if (FullScreen)
                ShowFullScreenPlayerControls();
        }

        private void editStartSectionMenuItem_Click(object sender, EventArgs e)
        {
            StartSection();
        }

        private void editEndSectionMenuItem_Click(object sender, EventArgs e)
        {
            EndSection();
        }

        private void editResetSectionMenuItem_Click(object sender, EventArgs e)
        {
            ResetSection();
        }

        /// <summary>
        /// The level is stored even while muted, so it comes back on unmute and in later sessions.
        /// </summary>
        private void volumeBar_VolumeChanged(object sender, EventArgs e)
        {
            player.Volume = volumeBar.Mute ? 0 : volumeBar.Value;
            desktopConfig.volumeLevel = volumeBar.Value;
        }

        /// <summary>
        /// The menu item and the loop button each copy their check state into actionLoop and the
        /// player, so either control can drive looping.
        /// </summary>
        private void movieLoopPlaybackMenuItem_Click(object sender, EventArgs e)
        {
            actionLoop.Checked = movieLoopPlaybackMenuItem.Checked;
            player.Loop = actionLoop.Checked;
        }

        private void checkBoxLoop_CheckedChanged(object sender, EventArgs e)
        {
            actionLoop.Checked = checkBoxLoop.Checked;
            player.Loop = actionLoop.Checked;
        }

        /// <summary>
        /// Jumps to the start of the trimmed section, not to time 0.
        /// </summary>
        private void buttonBeginning_Click(object sender, EventArgs e)
        {
            if (player.Opened)
                player.Seek(player.SelectionStart);
        }

        /// <summary>
        /// buttonCompare.Checked is read after actionCompare is assigned, so compare mode follows
        /// whatever state the button ends up in.
        /// </summary>
        private void viewCompareMenuItem_Click(object sender, EventArgs e)
        {
            actionCompare.Checked = viewCompareMenuItem.Checked;
            CompareMode = buttonCompare.Checked;
        }

        private void buttonCompare_Click(object sender, EventArgs e)
        {
            actionCompare.Checked = buttonCompare.Checked;
            CompareMode = buttonCompare.Checked;
        }

        private void moviePlayMenuItem_Click(object sender, EventArgs e)
        {
            PlayToggle();
        }

        /// <summary>
        /// Milliseconds to seconds. Every change raises TrimRotateModified.
        /// </summary>
        private void trackTimeline_SelectionStartChanged(object sender, EventArgs e)
        {
            player.SelectionStart = trackTimeline.SelectionStart / 1000.0;
            OnTrimRotateModified();
        }

        private void trackTimeline_SelectionEndChanged(object sender, EventArgs e)
        {
            // An end at the timeline Maximum is passed as 0, the player's value for no end trim.
            player.SelectionEnd = trackTimeline.SelectionEnd == trackTimeline.Maximum ? 0 : trackTimeline.SelectionEnd / 1000.0;
            OnTrimRotateModified();
        }

        /// <summary>
        /// Playback is paused before seeking, so the picture stays on the dragged marker's frame.
        /// </summary>
        private void trackTimeline_MarkerLeftChanged(object sender, EventArgs e)
        {
            this.Pause();
            player.Seek(trackTimeline.MarkerLeftPosition / 1000.0);
        }

        private void trackTimeline_MarkerRightChanged(object sender, EventArgs e)
        {
            this.Pause();
            player.Seek(trackTimeline.MarkerRightPosition / 1000.0);
        }

        private void OnTrimRotateModified()
        {
            if (TrimRotateModified != null)
                TrimRotateModified(this, new EventArgs());
        }

        /// <summary>
        /// Turns off fading and drops the overlays to opacity 0, then refreshes them so they vanish
        /// at once.
        /// </summary>
        internal void HideTransparentControls()
        {
            if (playerDecorator.buttonFullScreen != null)
            {
                playerDecorator.buttonFullScreen.FadeOpacity = false;
                playerDecorator.buttonFullScreen.Opacity = 0;
                playerDecorator.buttonFullScreen.Refresh();
            }
            if (playerDecorator.panelInfo != null)
            {
                playerDecorator.panelInfo.FadeOpacity = false;
                playerDecorator.panelInfo.Opacity = 0;
                playerDecorator.panelInfo.Refresh();
            }
        }

        /// <summary>
        /// Fading is turned back on with opacity 220. No refresh is done, so the overlays reappear
        /// on their next paint.
        /// </summary>
        internal void ShowTransparentControls()
        {
            if (playerDecorator.buttonFullScreen != null)
            {
                playerDecorator.buttonFullScreen.FadeOpacity = true;
                playerDecorator.buttonFullScreen.Opacity = 220;
            }
            if (playerDecorator.panelInfo != null)
            {
                playerDecorator.panelInfo.FadeOpacity = true;
                playerDecorator.panelInfo.Opacity = 220;
            }
        }

        private SaveCompleteForm saveCompletePopup;


        /// <summary>
        /// Skipped in the designer. The popup is tied to MainForm, and the batch handlers are
        /// attached here, so Shown must happen before any batch starts.
        /// </summary>
        private void FixPlayer_Shown(object sender, EventArgs e)
        {
            if (DesignMode)
                return;

            saveCompletePopup = new SaveCompleteForm();
            saveCompletePopup.VirtualOwner = Application.OpenForms["MainForm"];

            ProcessVideoEx.Instance.ProcessingBatchStarted += new EventHandler(processVideo_ProcessingBatchStarted);
            ProcessVideoEx.Instance.ProcessingBatchFinished += new EventHandler(processVideo_ProcessingBatchFinished);

            trackTimeline.ForceSelection();

        }

        private DateTime timeBatchStart;
        /// <summary>
        /// A GPU preview is reopened on the CPU while the batch runs, and ApplyFilterConfig keeps
        /// refusing the GPU while the batch is busy. A popup left from an earlier batch is hidden.
        /// </summary>
        private void processVideo_ProcessingBatchStarted(object sender, EventArgs e)
        {
            if (_useGPU && player.Opened)
            {
                Reopen(false);
            }

            timeBatchStart = DateTime.Now;

            if (saveCompletePopup.Visible)
            {
                saveCompletePopup.Hide();
            }
        }
        /// <summary>
        /// The elapsed time is shown unless the batch was terminated; 3725 s shows as 01:02:05.
        /// TimeSpan.Hours leaves out whole days. The preview then returns to the GPU setting saved
        /// in desktopConfig.
        /// </summary>
        private void processVideo_ProcessingBatchFinished(object sender, EventArgs e)
        {
            if (!ProcessVideoEx.Instance.Terminated)
            {
                TimeSpan t = DateTime.Now - timeBatchStart;
                string totalTimeStr = Localization.useString("strTotalTime");
                saveCompletePopup.labelTotalTime.Text = totalTimeStr + " " + string.Format("{0:00}:{1:00}:{2:00}", t.Hours, t.Minutes, t.Seconds);
                saveCompletePopup.Show();
            }

            if (UseGPU != desktopConfig.useGPU)
                UseGPU = desktopConfig.useGPU;
        }

        private void player_DoubleClick(object sender, EventArgs e)
        {
            FullScreen = !FullScreen;
        }

        private void playVolumeUpMenuItem_Click(object sender, EventArgs e)
        {
            AudioVolumeUp();
        }

        private void playVolumeDownMenuItem_Click(object sender, EventArgs e)
        {
            AudioVolumeDown();
        }

        private void playVolumeMuteMenuItem_Click(object sender, EventArgs e)
        {
            AudioMuteToggle();
        }

        private void fullScreenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FullScreen = !FullScreen;
        }

        /// <summary>
        /// desktopConfig is assigned before the volume bar is set, because setting Mute and Value
        /// can raise handlers that write into it.
        /// </summary>
        internal void SetupDesktop(DesktopConfig desktopConfig)
        {
            this.desktopConfig = desktopConfig;
            volumeBar.Mute = desktopConfig.volumeMute;
            volumeBar.Value = desktopConfig.volumeLevel;

            // The hand cursors are built from embedded resource bytes. Each stream is closed once
            // its cursor has been constructed.
            MemoryStream str = new MemoryStream(Properties.Resources.openhand);
            player.CursorOpenHand = new Cursor(str);
            str.Close();

            MemoryStream str1 = new MemoryStream(Properties.Resources.closedhand);
            player.CursorClosedHand = new Cursor(str1);
            str1.Close();
        }

        /// <summary>
        /// Builds a subfolder of the user's My Videos folder, in a buffer of 260 characters, the
        /// Windows MAX_PATH. The folder is created on every access where it is missing.
        /// </summary>
        public static string RecordingFolder
        {
            get
            {
                StringBuilder profilesPath = new StringBuilder(260);
                API.SHGetSpecialFolderPath(IntPtr.Zero, profilesPath, CSIDL.MYVIDEO, true);
                string folder = profilesPath + @"\vReveal\Recorded Videos";

                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }

                return folder;
            }
        }

        /// <summary>
        /// 1048576 bytes is 1 MiB. The drive counts as low when less than that is available to the
        /// user.
        /// </summary>
        private bool LowFreeSpace(string driveLetter)
        {
            long bytes1Megabyte = 1048576;

            DriveInfo driveInfo = new DriveInfo(driveLetter);
            long freeBytes = driveInfo.AvailableFreeSpace;

            return freeBytes < bytes1Megabyte;
        }

        /// <summary>
        /// Appends one tab-separated line per call and writes the header only when the file is new.
        /// It reads the player's statistics, so it must run while the player is still open.
        /// </summary>
        private void SaveProfile()
        {
            if (_fixConfig == null)
                return;

            string profileFile = CustomConstants.LocalApplicationData + "\\profile_preview.csv";

            bool fileExists = File.Exists(profileFile);
            StreamWriter writer = new StreamWriter(profileFile, true);
            if (!fileExists)
                writer.WriteLine("Date/Time\tFile\tCPU/GPU\tClean\tStabilization\tContrast\tFramerate\tPercent RT");
            writer.WriteLine("{0} {1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7:0.00}\t{8:0.0}%",
                DateTime.Now.ToShortDateString(), DateTime.Now.ToShortTimeString(),
                Path.GetFileName(MediaInfo.Format.name),
                desktopConfig.useGPU ? "GPU" : "CPU",
                _fixConfig.clean ? "Y" : "N",
                _fixConfig.stabilization ? "Y" : "N",
                _fixConfig.contrast ? "Y" : "N",
                player.Stats.RealFramerate,
                player.Stats.FrameratePercent);
            writer.Close();
        }

        private void player_ReprocessStarted(object sender, EventArgs e)
        {
            playerDecorator.ShowAnimPreloader();
        }

        private void player_ReprocessStopped(object sender, EventArgs e)
        {
            playerDecorator.HideAnimPreloader();
        }

        /// <summary>
        /// The file is reopened on the CPU before any message appears. A CUDA error gets a
        /// localized warning, and any other status gets a fixed English text. The same event
        /// arguments are then forwarded to ProcessingError.
        /// </summary>
        private void player_ReprocessError(object sender, ReprocessErrorEventArgs e)
        {
            Reopen(false);

            if (e.status == ProcessingStatus.CUDAERROR)
                MessageBox.Show(Localization.useString("strGpuErrCpu"), Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            else
            {
                Localization.useString("strInternalErrorReopen");
                MessageBox.Show("Internal error - reopening file.", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            if (ProcessingError != null)
                ProcessingError(this, e);
        }

        /// <summary>
        /// The file name and the section have to be read before Close. _useGPU is set before Open,
        /// and then the saved filter config and the section are applied again to the freshly
        /// opened player.
        /// </summary>
        private void Reopen(bool useGPU)
        {
            string fileName = MediaInfo.Format.name;
            double selectionStart = SelectionStart;
            double selectionEnd = SelectionEnd;
            // player.Close(false) is called directly instead of this form's Close, so the actions,
            // the timeline and FileClosed are not touched.
            player.Close(false);
            _useGPU = useGPU;
            // Open catches its own errors, so the restore steps below run even when reopening
            // fails.
            Open(fileName);
            ApplyFilterConfig(_fixConfig);
            SelectionEnd = selectionEnd;
            SelectionStart = selectionStart;
        }

        /// <summary>
        /// On a click, the browser's selection is cut down to the playing file. BrowseWorkspace
        /// must be open, and names are compared case-insensitively.
        /// </summary>
        private void player_MouseDown(object sender, MouseEventArgs e)
        {
            if (!player.Opened)
                return;

            BrowseWorkspace workspace = Application.OpenForms["BrowseWorkspace"] as BrowseWorkspace;

            VideoFolderBrowser browser = workspace.videoBrowser.SelectedFolderBrowser;
            ListViewItem currentItem = null;

            // Walks backwards so RemoveAt doesn't shift the items still to be visited.
            for (int i = browser.SelectedItems.Count - 1; i >= 0; i--)
            {
                ListViewItem item = browser.SelectedItems[i];
                if ((item.Tag as VideoEntry).sourceVideoName.ToLowerInvariant() == player.MediaInfo.Format.name.ToLowerInvariant())
                {
                    currentItem = item;
                }
                else
                {
                    item.Selected = false;
                    item.Focused = false;
                    browser.SelectedItems.RemoveAt(i);
                }
            }

            // If the playing file was not selected, or nothing has focus, every item is scanned.
            // The match is selected if needed and focused if no item has focus; the method returns
            // if there is still no match or focus.
            if (currentItem == null || browser.listView.FocusedItemIndex < 0)
            {
                int idx = 0;
                foreach (ListViewItem item in browser.listView.Items)
                {
                    if ((item.Tag as VideoEntry).sourceVideoName.ToLowerInvariant() == player.MediaInfo.Format.name.ToLowerInvariant())
                    {
                        if (currentItem == null)
                        {
                            currentItem = item;
                            browser.listView.AddSelection(idx);
                        }
                        if (browser.listView.FocusedItemIndex >= 0)
                            break;
                        browser.listView.SetFocused(idx);
                        break;
                    }
                    idx++;
                }

                if (currentItem == null || browser.listView.FocusedItemIndex < 0)
                    return;
            }

            // A right click opens the thumbnail menu at the click point. RMouseUpThumbIndex points
            // at the focused item while Show runs and is reset to -1 afterwards. Other buttons
            // only sync the selection.
            if (e.Button == MouseButtons.Right)
            {
                browser.listView.RMouseUpThumbIndex = browser.listView.FocusedItemIndex;
                workspace.videoBrowser.contextMenuIsOpenedFromPlayer = true;
                browser.thumbsContextMenu.Show(PointToScreen(e.Location));
                browser.listView.RMouseUpThumbIndex = -1;
            }
        }
    }
}
