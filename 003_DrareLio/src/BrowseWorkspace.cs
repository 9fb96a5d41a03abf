using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using System.IO;

using Microsoft.Win32;
using DrareLio.Controls;
using DrareLio.Tools;
using System.ComponentModel;

namespace DrareLio
{
    /// <summary>
    /// Presents a list of the default thumbnails and video settings for
    /// any video selected.  Can be used to enhance selected videos,
    /// make settings to be used in all future imports, or as a gallery.
    /// Is the default workspace upon startup.
    /// </summary>
    public partial class BrowseWorkspace : Form
    {
        /// <summary>
        /// Event to notify that the BrowseWorkspace has changed the Player's settings
        /// </summary>
        public event EventHandler PlayerSettingsChanged;

        /// <summary>
        /// Event handler to notify when the welcome screen has been closed.
        /// This could be because the user finished choosing a scanning option,
        /// or if form was forced to close by a high level error.
        /// </summary>
        public event EventHandler ScanDiskFormIsClosed;

        /// <summary>
        /// Event handler to notify when Browser has been shown for the first time (Shown Event)
        /// </summary>
        public event EventHandler BrowserFirstShown;

        public FixPlayer fixPlayer;
        private DesktopConfig desktopConfig;
        private VideoMonitor _videoMonitor;
        private VideoManager _videoManager;
        private bool _checkConfig;
        private bool _refreshSkipped;
        private bool _skipRefresh;
        public FolderManagerDialog folderManager;
        private StartForm _startForm;
        private VideoEntry _selectedVideo;
        private bool _selectedVideoChanged;
        private VideoEntry selectedVideo;
        private ProcessVideoEx processVideoEx = ProcessVideoEx.Instance;
        private object _selectedVideoLock = new object();

        /// <summary>
        /// Constructor
        /// </summary>
        public BrowseWorkspace()
        {
            InitializeComponent();

            // Set the system font as the overwrite font for
            // all of the controls and subcontrols in the EventTrayForm
            FontPatcher.SetSystemFont(this);

            // Kept hidden until Shown has initialized the browser.
            videoBrowser.Visible = false;

            _videoManager = new VideoManager(this);
            _videoMonitor = new VideoMonitor(_videoManager);

            // Handlers are attached before anything can start the monitor.
            _videoMonitor.VideoChanged += new FileSystemEventHandler(_videoMonitor_VideoChanged);
            _videoMonitor.VideoRenamed += new RenamedEventHandler(_videoMonitor_VideoRenamed);
            _videoMonitor.FolderDeleted += new FolderDeletedEventHandler(_videoMonitor_FolderDeleted);
            _videoMonitor.FolderRenamed += new RenamedEventHandler(_videoMonitor_FolderRenamed);
            _videoMonitor.ScanningFinished += new EventHandler(_videoMonitor_ScanningFinished);
            _videoMonitor.FolderScanBegin += new FileSystemEventHandler(_videoMonitor_FolderScanBegin);

            _videoManager.Events.FolderRemoved += new EventManager.FolderChangedEventHandler(Events_FolderRemoved);
            _videoManager.VideoRemoved += new FileSystemEventHandler(_videoManager_VideoRemoved);

            // These frames are added after those the designer loaded.
            processAnim.Images.Add(Properties.Resources.scan_24_01);
            processAnim.Images.Add(Properties.Resources.scan_24_02);
            processAnim.Images.Add(Properties.Resources.scan_24_03);
            processAnim.Images.Add(Properties.Resources.scan_24_04);
            // System.Timers.Timer raises Elapsed on a pool thread unless SynchronizingObject is
            // set. Set to the form, the refresh runs on the form's thread, which it needs because
            // it touches controls.
            timerBrowserRefresh.SynchronizingObject = this;

            // Runs after InitializeComponent, so the localized sizes from resources are already
            // applied.
            PositionLocalizationReliantControls();

            this.folderManager = new FolderManagerDialog();
        }

        /// <summary>
        /// Clear all the selections of the CarmelListView in VideoFolderBrowser
        /// </summary>
        public void ClearAllSelectionsAndFocus()
        {
            videoBrowser.ClearAllSelectionsAndFocus();
        }

        /// <summary>
        /// Position the top left corner buttons (The default positions would
        /// change depending on the language used, so this fix is needed)
        /// </summary>
        private void PositionTopLeftControls()
        {
            // Import button
            this.buttonImport.Left = 8;
            // CollapseAll button
            this.buttonCollapseAll.Left = this.buttonImport.Left +
                this.buttonImport.RenderedButtonWidth + 3;
            // ExpandAll button
            this.buttonExpandAll.Left = this.buttonCollapseAll.Right;
            // Folder Sort Combobox
            this.comboBoxSortType.Left = this.buttonExpandAll.Right;

            // panelLeft ends 6 px after the sort box, so it widens with longer localized labels.
            panelLeft.Width = comboBoxSortType.Right + 6;
        }

        /// <summary>
        /// Positions the search bar controls
        /// </summary>
        private void PositionLocalizationReliantControls()
        {
            PositionTopLeftControls();
            
            // Search controls are laid out right to left from a 6 px margin, using the form width
            // less panelLeft: clear button, then text box, then magnifying glass.
            this.buttonClearSearch.Left = this.Width - panelLeft.Width - this.buttonClearSearch.Width - 6;
            this.textBoxSearch.Left = this.buttonClearSearch.Left - this.textBoxSearch.Width;
            this.pictureMagnGlass.Left = this.textBoxSearch.Left - this.pictureMagnGlass.Width;
        }

        /// <summary>
        /// Resets the file scanning indicator while
        /// labelScanning displays the name of each folder scanned
        /// </summary>
        void _videoMonitor_FolderScanBegin(object sender, FileSystemEventArgs e)
        {
            string s = Localization.useString("strScanning");
            labelScanning.Text = s + ": " + e.FullPath;
        }

        void _videoManager_VideoRemoved(object sender, FileSystemEventArgs e)
        {
            //If the player is opened and the video removed is the one playing
            //Close the video (reset the player)
            if (e.ChangeType == WatcherChangeTypes.Deleted && fixPlayer.player.Opened
                && e.FullPath == fixPlayer.player.MediaInfo.Format.name)
            {
                fixPlayer.Close();
            }
        }

        void Events_FolderRemoved(object sender, EventManager.FolderChangedEventArgs e)
        {
            //Remove the VideoFolderBrowser displaying thumbnails of
            //the video in the FolderEvent removed
            videoBrowser.RemoveFolder(e.eventFolder);
        }

        /// <summary>
        /// Sets the root folder and calls RefreshBrowser to scan
        /// the videos within the root to be thumbnails initially shown
        /// </summary>
        private void InitializeBrowser()
        {
            videoBrowser.RootFolder = _videoManager.Events.Root;
             videoBrowser.RefreshBrowser(_videoManager.Events.Root);
            videoBrowser.StartCaching();

            // The designer leaves the index at -1, so this raises SelectedIndexChanged and sorts
            // by name ascending.
            this.comboBoxSortType.SelectedIndex = 1;

            // Shown is raised only the first time the form is displayed, so these handlers are
            // attached once.
            processVideoEx.ProcessingStarted += new ProcessVideoEventHandler(processVideoEx_ProcessingStarted);
            processVideoEx.ProcessingTerminated += new ProcessVideoEventHandler(processVideoEx_ProcessingTerminated);
            processVideoEx.ProcessingFinished += new ProcessVideoEventHandler(processVideoEx_ProcessingFinished);
        }

        /// <summary>
        /// Read MonitorConfig from config file for scanning, displays the
        /// StartForm if this is the first time running, or if the user has not
        /// chosen not to show the startForm anymore
        /// </summary>
        /// <returns>If config was successfully loaded</returns>
        public bool CheckConfig()
        {
            bool showConfig = false;
            MonitorConfig config = new MonitorConfig();
            try
            {
                config = MonitorConfig.Load(MonitorConfig.Location);
            }
            catch (Exception ex)
            {
                // Only a missing file sets showConfig. Any other load failure keeps the default
                // config and its welcome flag.
                if (ex is FileNotFoundException)
                    showConfig = true;
            }

            // The welcome page is never shown to registered copies.
            bool showGettingStartedPage = config.showWelcomeMessage 
                && DraneNia.Core.Protection.State != DraneNia.Core.Protection.Type.MDSP_REGISTERED;

            //Display it only when it was called for
            if (showConfig || showGettingStartedPage)
            {
                _startForm = new StartForm(showConfig,showGettingStartedPage);
                _startForm.StartScanning += new EventHandler(_startForm_StartScanning);
                _startForm.ShowWelcomeChanged += new EventHandler(_startForm_ShowWelcomeChanged);
                _startForm.FormClosed += new FormClosedEventHandler(_startForm_FormClosed);
                _startForm.Show();
            }

            // With a config present, StartScanning starts the monitor itself. Without one,
            // scanning waits for the StartForm's StartScanning event.
            _checkConfig = !showConfig;

            // Returns true when either form was requested, and false when nothing was shown.
            if (!showConfig)
                return showGettingStartedPage;

            //Assume there is no reg info if config is not found.
            return true;
        }

        void _startForm_ShowWelcomeChanged(object sender, EventArgs e)
        {
            // If loading fails, a default config carrying only this choice is saved.
            MonitorConfig config = new MonitorConfig();
            try{
                config = MonitorConfig.Load(MonitorConfig.Location);
            }catch{}

            config.showWelcomeMessage = !(sender as StartForm).radioButtonDontShowWelcomeScreen.Checked;
            config.Save(MonitorConfig.Location);
        }

        /// <summary>
        /// Call event handler for the form closing
        /// </summary>
        void _startForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Cleared first, so ScanDiskFormIsActive reports false and ScanningFinished does not
            // close the form again.
            _startForm = null;

            if (ScanDiskFormIsClosed != null)
                ScanDiskFormIsClosed(this, new EventArgs());

            //Here bc MonitorController will always fire up after the StartForm is closed
            this.videoBrowser.panelFolders.Height = this.videoBrowser.Height;
        }

        /// <summary>
        /// The configuration of the scanning disks and scanning
        /// </summary>
        void _startForm_StartScanning(object sender, EventArgs e)
        {
            MonitorConfig config = new MonitorConfig();
            try
            {
                config = MonitorConfig.Load(MonitorConfig.Location);
            }
            catch (Exception){}

            // When not scanning all, Init resets the config and it is saved with no monitored
            // folders.
            if(!_startForm.scanAll){
                //Clear folder directories so that No folders are set to be monitored
                config.Init();
                config.Save(MonitorConfig.Location);

            }else{
                // Init runs before the dialog opens, so the dialog starts from the reset folder
                // lists.
                config.Init();
                folderManager.Init(config.folders,config.nmfolders);
                DialogResult result = folderManager.ShowDialog();
                if (result == DialogResult.OK)
                {
                    config.folders = folderManager.folders;
                    config.nmfolders = folderManager.notMonitoredFolders;
                    config.fmSize = folderManager.Size;
                    config.fmLocation = folderManager.Location;
                }
                else if (result == DialogResult.Cancel)
                {
                    // Cancel returns to the choice screen without saving or starting the monitor.
                    config.folders.Clear();
                    _startForm.ReturnToChoose();
                    return;
                }

                // Reached on OK or any result other than Cancel. Only OK copies the dialog's
                // folders, size and location first.
                config.Save(MonitorConfig.Location);
            }

            StartMonitoringFolders();

        }

        /// <summary>
        /// Starts the file monitoring system for the set folders 
        /// </summary>
        public void StartMonitoringFolders()
        {
            processAnim.Visible = true;
            processAnim.Start();

            _videoMonitor.start();
        }

        /// <summary>
        /// Adds the newly recording video to the video database
        /// </summary>
        public void AddRecordingVideoEntry(string fileName)
        {
            VideoEntry videoEntry = new VideoEntry();
            videoEntry.sourceVideoName = fileName;
            // Flagged Saving until AddSavedVideoEntry clears the flag for the same file name.
            videoEntry.SetFlags(VideoEntry.Flags.Saving, true);

            _videoManager.Videos.Add(videoEntry);
            _videoManager.Events.Place(videoEntry);
        }

        /// <summary>
        /// Called when a single video has been saved to remove the saving flag on the video's
        /// VideoEntry and display it in the video browser
        /// </summary>
        /// <param name="createFolderBrowser">True if the folder's browser should be created and
        /// displayed in the browser, false if not (calls RefreshBrowser)</param>
        public void AddSavedVideoEntry(string fileName, bool createFolderBrowser)
        {
            // With no entry there is nothing to update, and the database is not saved.
            VideoEntry videoEntry = _videoManager.FindEntry(fileName);
            if (videoEntry == null)
                return;

            videoEntry.SetFlags(VideoEntry.Flags.Saving, false);

            _videoManager.Update(fileName);

            EventFolder eventFolder = _videoManager.Events.Find(videoEntry);
            if (eventFolder != null)
            {
                VideoFolderBrowser videoFolderBrowser = videoBrowser.FindFolderBrowser(eventFolder);
                if (videoFolderBrowser == null)
                {
                    // Processing results pass false, so a folder without a browser is left for the
                    // periodic refresh to add.
                    if (createFolderBrowser)
                    {
                        videoFolderBrowser = videoBrowser.AddFolder(eventFolder);
                        SortFolders();

                        //Verify that the file actually exists in the recording folder (without blocking)
                        BackgroundWorker bgw = new BackgroundWorker();
                        bgw.DoWork += new DoWorkEventHandler(wrkr_DoWork); 
                        bgw.RunWorkerAsync();
                    }
                }
                if (videoFolderBrowser != null)
                {
                    videoFolderBrowser.RefreshBrowser();
                    videoBrowser.RepositionFolderBrowsers();
                }
            }

            // Saved whenever an entry was found, even if its folder is not in the event database.
            _videoManager.Save();
        }


        private void wrkr_DoWork(object sender, DoWorkEventArgs e)
        {
            String folder = FixPlayer.RecordingFolder;
            //Videoplayer has notified of the file being saved to disk, but the file may not exist in the directory yet
            VideoSettingsManager.CheckFiles(folder);
            // Only checkExtension is used, on a default-constructed MonitorConfig rather than one
            // loaded from disk.
            MonitorConfig m = new MonitorConfig();
            // Only the top level of the recording folder is scanned.
            foreach (string filename in System.IO.Directory.GetFiles(folder, "*.*", System.IO.SearchOption.TopDirectoryOnly))
            {
                if (m.checkExtension(filename))
                    _videoManager.Update(filename);
            }
        }

        void processVideoEx_ProcessingFinished(object sender, ProcessVideoEventArgs eventArgs)
        {
            // With false, an output whose folder has no browser yet is not given one here.
            AddSavedVideoEntry(eventArgs.item.toolConfig.outputFile, false);
            // When Program.restart is set, the main form is closed once the current job ends,
            // whether it finished or was terminated.
            if (Program.restart)
            {
                // restart the app after verifying that the temp file that we
                // were using to switch the preview into the main player has been written.

                MainForm mf = System.Windows.Forms.Application.OpenForms["MainForm"] as MainForm;
                mf.Close();

            }
        }

        void processVideoEx_ProcessingTerminated(object sender, ProcessVideoEventArgs eventArgs)
        {
            // Both the entry and the output file are removed. A failure to delete the file is
            // ignored.
            _videoManager.Delete(eventArgs.item.toolConfig.outputFile);
            try
            {
                File.Delete(eventArgs.item.toolConfig.outputFile);
            }
            catch (Exception ex)
            {
                //swallow
            }

            //now check to see if restart needs to take place
            if (Program.restart)
            {
                // restart the app after verifying that the temp file that we
                // were using to switch the preview into the main player has been written.
                MainForm mf = System.Windows.Forms.Application.OpenForms["MainForm"] as MainForm;

                mf.Close();
            }
        }

        /// <summary>
        /// If the item about to be processed is matched to an existing video entry,
        /// mark the item entry as INVALID until it has finished processing
        /// and remove the imported flag (if it exists) because the item has been edited
        /// </summary>
        void processVideoEx_ProcessingStarted(object sender, ProcessVideoEventArgs eventArgs)
        {
            // Only inputs already in the database get an entry for the output. It carries over the
            // Imported flag and stays flagged Saving until AddSavedVideoEntry clears it.
            VideoEntry videoEntry = _videoManager.FindEntry(eventArgs.item.toolConfig.inputFile);
            if (videoEntry != null)
            {
                VideoEntry newVideoEntry = new VideoEntry();
                newVideoEntry.sourceVideoName = eventArgs.item.toolConfig.outputFile;
                newVideoEntry.SetFlags(VideoEntry.Flags.Imported, ((videoEntry.flags & VideoEntry.Flags.Imported) != 0));
                newVideoEntry.SetFlags(VideoEntry.Flags.Saving, true);

                _videoManager.Videos.Add(newVideoEntry);
                _videoManager.Events.Place(newVideoEntry);
            }
        }

        void _videoMonitor_VideoRenamed(object sender, RenamedEventArgs e)
        {
            // With no folder browsers there is nothing to refresh.
            if (videoBrowser.FolderBrowsers.Count == 0)
                return;

            EventFolder folder = _videoManager.Events.Find(Path.GetDirectoryName(e.FullPath), EventEntry.Type.Folder);
            // A directory not in the event database falls back to refreshing the first folder
            // browser.
            if (folder == null)
            {
                videoBrowser.FolderBrowsers[0].RefreshBrowser();
            }
            else
            {
                videoBrowser.RefreshBrowser(folder);
            }

            //Playing a video that was renamed will cause the player
            //to lose the video completely, so point it to the new name
            if (fixPlayer.player.Opened && fixPlayer.MediaInfo.Format.name.ToLowerInvariant() == e.OldFullPath.ToLowerInvariant())
            {
                fixPlayer.player.PlayerWrapper.VideoName = e.FullPath;
                fixPlayer.playerDecorator.Show();
            }
        }

        void _videoMonitor_VideoChanged(object sender, FileSystemEventArgs e)
        {
            if (videoBrowser.FolderBrowsers.Count == 0)
                return;

            EventFolder folder = _videoManager.Events.Find(Path.GetDirectoryName(e.FullPath), EventEntry.Type.Folder);
            if (folder == null)
            {
                videoBrowser.FolderBrowsers[0].RefreshBrowser();
            }
            else
            {
                videoBrowser.RefreshBrowser(folder);
            }
        }

        /// <summary>
        /// Removes the whole folder when the folder or folders containing the folder has been renamed,
        /// renames the corresponding events in the event database.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void _videoMonitor_FolderRenamed(object sender, RenamedEventArgs e)
        {
            EventFolder folder = _videoManager.Events.Find(e.OldFullPath, EventEntry.Type.Folder);

            if (folder != null)
            {
                // The browser is removed while it still matches the old folder.
                // BrowserRefreshElapsed below then adds it back under the new path without waiting
                // for the timer.
                videoBrowser.RemoveFolder(folder);
                folder.Entry.eventPath = e.FullPath;
            }

            _videoManager.RenameFolder(e.OldFullPath, e.FullPath);
            //BrowserRefreshElapsed will remove the folder
            //and re-add the folder and videos that has been renamed into the view.
            BrowserRefreshElapsed();
        }

        void _videoMonitor_FolderDeleted(object sender, FolderDeletedEventArgs e)
        {
            // The database entries go first, then the folder's browser.
            _videoManager.RemoveFolder(e.folderPath);
            videoBrowser.RemoveFolder(e.eventFolder);
        }

        void _videoMonitor_ScanningFinished(object sender, EventArgs e)
        {
            // The start form is closed here only once its welcome screen is no longer visible.
            if (_startForm != null && !_startForm.WelcomeScreenVisible)
            {
                _startForm.Close();
            }

            // The monitor may still be scanning, so the animation stops only when it reports no
            // scanning left.
            if (!_videoMonitor.StillScanning)
            {
                processAnim.Stop();
                processAnim.Visible = false;
            }

            labelScanning.Text = "";
        }

        /// <summary>
        /// Returns true if still scanning directories
        /// </summary>
        public bool StillScanning
        {
            get
            {
                return _videoMonitor.StillScanning;
            }
        }

        private void BrowseWorkspace_FormClosed(object sender, FormClosedEventArgs e)
        {
            videoBrowser.FHSkinBack.Dispose();
            videoBrowser.FHSkinEnhance.Dispose();
            videoBrowser.FHSkinSave.Dispose();
            videoBrowser.FHSkinFolder.Dispose();

            //Save event list...etc
            try
            {
                // The monitor is stopped before the database is saved. A failure in either step is
                // reported by a single message.
                _videoMonitor.stop();
                _videoManager.Save();
            }
            catch (Exception ex)
            {
                string message = Localization.useString("strDatabaseSaveUnable");
                MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        void eventFolderTree_FolderChanged(object sender, EventManager.FolderChangedEventArgs e)
        {
            videoBrowser.RefreshBrowser(e.eventFolder);
        }

        internal void SetupDesktop(DesktopConfig desktopConfig)
        {
            this.desktopConfig = desktopConfig;
            // The Zoom setter applies the thumb size even when the saved value equals the current
            // one.
            this.Zoom = desktopConfig.thumbnailsSize;
        }


        void videoBrowser_VideoSelected(object sender, VideoSelectedEventArgs e)
        {
            // Selection events are only recorded here, under the lock shared with the tick that
            // opens them.
            lock (_selectedVideoLock)
            {
                _selectedVideo = e.videoEntry;
                _selectedVideoChanged = true;
            }
        }

        /// <summary>
        /// Open a movie, load player video settings based on file name
        /// </summary>
        private void LoadPlayerVideoSettings()
        {
            VideoSettings settings = VideoSettingsManager.Load(fixPlayer.MediaInfo.Format.name);

            // A stored selection is used when either bound is positive. With both at 0, the player
            // selection is reset to 0, 0.
            if (settings.selectionEnd > 0 || settings.selectionStart > 0)
            {
                fixPlayer.SelectionEnd = settings.selectionEnd;
                fixPlayer.SelectionStart = settings.selectionStart;
            }
            else
            {
                fixPlayer.SelectionEnd = 0;
                fixPlayer.SelectionStart = 0;
            }
            fixPlayer.ApplyFilterConfig(settings.fixConfig);

            // Raised with null event args.
            if (PlayerSettingsChanged != null)
                PlayerSettingsChanged(this, null);
        }

        /// <summary>
        /// Saves the video settings being used in the player
        /// </summary>
        public void SavePlayerVideoSettings()
        {
            VideoSettingsManager.Save(new VideoSettings(fixPlayer.MediaInfo.Format.name)
            {
                fixConfig = fixPlayer._fixConfig.Copy(),
                selectionEnd = fixPlayer.SelectionEnd,
                selectionStart = fixPlayer.SelectionStart,
                videoAspect = new SizeF(fixPlayer.MediaInfo.Video.aspectWidth, fixPlayer.MediaInfo.Video.aspectHeight)
            });
        }

        private void buttonImport_Click(object sender, EventArgs e)
        {
            Import();
        }

        void videoBrowser_SaveClicked(object sender, VideoFolderEventArgs e)
        {
            SaveToDisk(e.videoFolderBrowser);
        }

        void videoBrowser_EnhanceClicked(object sender, VideoFolderEventArgs e)
        {
            AutoEnhance(e.videoFolderBrowser);
        }

        void videoBrowser_VideoDoubleClicked(object sender, EventArgs e)
        {
            MainForm mf = Application.OpenForms["MainForm"] as MainForm;

            mf.ShowTab(MainForm.Tabs.Enhance);
        }

        /// <summary>
        /// Gets and Sets the position of the TrackBar Zoom,
        /// The TrackBar Zoom regulates the zooming effect of the thumbnails in the browser
        /// </summary>
        public int Zoom
        {
            get
            {
                return this.trackBarZoom.Value;
            }
            set
            {
                // Assigning an unchanged value leaves the trackbar as it is, so the thumb size is
                // applied directly. SetupDesktop relies on this when the saved size equals the
                // current value.
                if (this.trackBarZoom.Value != value)
                    this.trackBarZoom.Value = value;
                else
                    this.SetZoomValue();
            }
        }

        private void trackBarZoom_Scroll(object sender, EventArgs e)
        {
            SetZoomValue();
        }
        private void SetZoomValue()
        {
            // Width is the trackbar value plus 100; height is width / 1.33, truncated. The
            // trackbar spans 0 to 60: 0 gives 100 x 75, and 60 gives 160 x 120.
            Size s = new Size(
                trackBarZoom.Value + 100,
                (int)((float)(trackBarZoom.Value + 100) / 1.33f));
            videoBrowser.ThumbSize = s;
        }

        private void trackBarZoom_ScrollingBegin(object sender, EventArgs e)
        {
            // Thumbnails are drawn as wireframes while the slider moves, and drawn normally again
            // at ScrollingEnd.
            videoBrowser.WireframeThumbs = true;
        }

        private void trackBarZoom_ScrollingEnd(object sender, EventArgs e)
        {
            videoBrowser.WireframeThumbs = false;
        }

        /// <summary>
        /// Asks the user if the video should be upgraded or not
        /// This is not shown if the product is registered
        /// </summary>
        /// <param name="superRes">
        /// If the checkbox for superresolution is checked or not
        /// </param>
        private bool ShouldBeUpgraded(VideoFolderBrowser videoFolderBrowser, bool superRes)
        {
            // Registered copies never prompt, and this always returns false for them.
            if (DraneNia.Core.Protection.State != DraneNia.Core.Protection.Type.MDSP_REGISTERED)
            {
                // More than one selected video is enough on its own to prompt.
                bool bulkMode = (videoFolderBrowser.SelectedItems.Count > 1) ? true : false;
                bool sdVideo = false, vintageFilter = false, cleanFilter = false;
                bool superresFilter = superRes;
                foreach (ListViewItem item in videoFolderBrowser.SelectedItems)
                {
                    VideoEntry selectedVideo = item.Tag as VideoEntry;
                    // Set once any selected video is taller than 576 and never reset by later
                    // items.
                    sdVideo = (selectedVideo.videoSize.Height > 576) ? true : sdVideo;
                    VideoSettings settings = VideoSettingsManager.Load(selectedVideo.sourceVideoName);
                    // Filter flags are read only from settings that report registered filters.
                    // Null settings skip this part.
                    if (settings != null && settings.fixConfig.HasRegFilters)
                    {
                        cleanFilter |= settings.fixConfig.clean;
                        vintageFilter |= settings.fixConfig.vintage;
                    }
                    // Nothing more can change once all three item-driven flags are set.
                    if (cleanFilter && vintageFilter && sdVideo)
                        break;
                }
                if (cleanFilter || vintageFilter || superresFilter || sdVideo || bulkMode)
                {
                    DrareLio.Share.SaveUpgradeForm upgradeForm = new DrareLio.Share.SaveUpgradeForm(
                        bulkMode, sdVideo, cleanFilter, vintageFilter, superresFilter);
                    // The dialog's result is not read. True is returned whenever the dialog was
                    // shown, and the caller then abandons the save.
                    upgradeForm.ShowDialog();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Prepares a list of videos to be saved to disk and calls ProcessVideoEx, which handles
        /// asynchronous saving of videos
        /// </summary>
        private void SaveToDisk(VideoFolderBrowser videoFolderBrowser)
        {
            if (videoFolderBrowser.SelectedItems.Count == 0)
            {
                string strSelectEnhancedVideoToSave = Localization.useString("strSelectEnhancedVideoToSave");
                MessageBox.Show(strSelectEnhancedVideoToSave, Application.ProductName);
                return;
            }

            //Save the current player's video settings
            if (fixPlayer.player.Opened)
            {
                // Stores the open video's current edits, because each queued job below reloads its
                // settings from VideoSettingsManager.
                SavePlayerVideoSettings();
            }

            // The first check runs before the save popup and without super-resolution. If it
            // passes, the bulk, size and filter conditions are all false. The second call can then
            // only prompt because of the popup's super-resolution choice.
            if (ShouldBeUpgraded(videoFolderBrowser, false))
                return;
            
            DrareLio.Share.ShareSavePopup saveForm = new DrareLio.Share.ShareSavePopup();
            saveForm.InputFrameSize = fixPlayer.player.VideoSize;
            saveForm.BatchSavingMode = (videoFolderBrowser.SelectedItems.Count > 1);
            saveForm.SetDialog();//Now that the input frame size and batch settings are complete, project and init the UI accordingly
            if (saveForm.ShowDialog() == DialogResult.Cancel)
                return;

            if (ShouldBeUpgraded(videoFolderBrowser, saveForm.Clean2xSuperRes))
                return;

            foreach (ListViewItem item in videoFolderBrowser.SelectedItems)
            {
                VideoEntry video = item.Tag as VideoEntry;

                // Videos already in the processing queue are skipped, so a repeated save does not
                // queue them twice.
                if (processVideoEx.FindItem(video.sourceVideoName) == null)
                {
                    VideoSettings settings = VideoSettingsManager.Load(video.sourceVideoName);

                    ProcessVideo.ToolConfig config = new ProcessVideo.ToolConfig();
                    config.inputFile = settings.Folder + "\\" + settings.fileName;
                    config.outputFile = ProcessVideo.GetOutputFileName(settings.Folder,
                        System.IO.Path.GetFileNameWithoutExtension(settings.fileName), saveForm.Format);
                    config.useGPU = desktopConfig.useGPU;
                    config.startTimestamp = settings.selectionStart;
                    config.endTimestamp = settings.selectionEnd;
                    config.duration = video.duration;
                    // Size.Empty keeps the source frame size. Otherwise only the chosen height is
                    // passed, and the width is left at 0.
                    config.frameSize = 
                        (saveForm.KeepOriginal) ? Size.Empty : new Size(0, saveForm.SelectedFrameSize.Height);
                    config.qualitySettings = saveForm.QualitySettings;
                    config.qualitySettings.mediaLooksPriority = desktopConfig.mediaLooksPriority;
                    config.videoAspect = settings.videoAspect;
                    config.CUDADeviceId = desktopConfig.CUDADeviceId;

                    bool Clean2xSuperRes = saveForm.Clean2xSuperRes;
                    // In batch mode, super-resolution is dropped per video when the source is
                    // taller than 576, when no frame size is chosen, or when the target is not
                    // taller than the source. With a 720 target, a 480 source keeps it; a 720 or
                    // 1080 source loses it.
                    if (Clean2xSuperRes && saveForm.BatchSavingMode)
                    {
                        int vidHeight = video.videoSize.Height;
                        if (vidHeight > 576 
                            || saveForm.SelectedFrameSize == Size.Empty
                            || (saveForm.SelectedFrameSize.Height <= vidHeight 
                               && saveForm.SelectedFrameSize != Size.Empty))
                        {
                            Clean2xSuperRes = false;
                        }
                    }
                    FixConfig fixconfig = settings.fixConfig.Copy();
                    fixconfig.clean2xSuperRes = Clean2xSuperRes;

                    //Unregistered copies save without the registered filters
                    if (DraneNia.Core.Protection.State != DraneNia.Core.Protection.Type.MDSP_REGISTERED)
                    {
                        // For unregistered copies these flags are forced off, whatever the stored
                        // settings or the popup choice.
                        fixconfig.clean = false;
                        fixconfig.vintage = false; 
                        fixconfig.clean2xSuperRes = false;
                    }
                    //Create a job
                    processVideoEx.AddItem(new ProcessVideoItem(config, fixconfig));
                }
            }
            //Pass the jobs to the process queue to save to disk
            if (processVideoEx.ItemCount > 0)
            {
                // The player is paused whenever anything is queued, even when the queue was
                // already rendering.
                fixPlayer.Pause();

                if(!processVideoEx.Busy()){
                    processVideoEx.Render();
                }
            }
        }

        /// <summary>
        /// Asynchronously enhances a list of videos farther from what's saved in VideoSettingsManager
        /// </summary>
        private void AutoEnhance(VideoFolderBrowser videoFolderBrowser)
        {
            //If the player is currently open, save the settings first
            if (fixPlayer.player.Opened)
            {
                // Saved first because LoadPlayerVideoSettings below reloads from the store.
                // Without this, unsaved edits of the open video would be discarded.
                SavePlayerVideoSettings();
            }

            foreach (ListViewItem item in videoFolderBrowser.SelectedItems)
            {
                VideoEntry video = item.Tag as VideoEntry;

                // Videos whose height AllowEnhance rejects keep their settings and flags
                // unchanged.
                if (FixConfig.AllowEnhance(video.videoSize.Height))
                {
                    VideoSettings settings = VideoSettingsManager.Load(video.sourceVideoName);
                    settings.fixConfig.AutoEnhance(true, desktopConfig.oneClickFixConfig, 
                        FixConfig.Allow2xSR(video.videoSize.Height));
                    VideoSettingsManager.Save(settings);
                    //Indicate that a video's current config has been modified from the input video
                    video.SetFlags(VideoEntry.Flags.Modified, true);
                }
            }

            if (fixPlayer.player.Opened)
            {
                // Reloads so the open video picks up the auto-enhanced settings just saved for it.
                LoadPlayerVideoSettings();
            }

            videoFolderBrowser.UpdateHeader();
            videoFolderBrowser.Invalidate(true);
        }

        /// <summary>
        /// Opens FolderManagerDialog. Creates a call for FolderManagerDialog to
        /// refresh the file list
        /// it overrides the closing video and files manager states
        /// </summary>
        internal void ShowFolderManager()
        {
            // If loading fails, the dialog starts from a default config.
            MonitorConfig config = new MonitorConfig();
            try
            {
                config = MonitorConfig.Load(MonitorConfig.Location);
            }
            catch (Exception){}

            folderManager.Init(config.folders, config.nmfolders);
            folderManager.SetSizeAndLocation(config.fmSize, config.fmLocation);
            DialogResult result = folderManager.ShowDialog();

            MainForm mf = Application.OpenForms["MainForm"] as MainForm;
            // The main form is repainted after the modal dialog closes.
            mf.Refresh();

            if (result == DialogResult.OK)
            {
                config.folders = folderManager.folders;
                config.nmfolders = folderManager.notMonitoredFolders;
                config.fmSize = folderManager.Size;
                config.fmLocation = folderManager.Location;
                config.Save(MonitorConfig.Location);
            }
            // Cancel neither saves nor restarts. Any other result that is not OK restarts without
            // saving.
            if (result == DialogResult.Cancel)
                return;

            // Set before the restart that rescans the monitored folders.
            _videoManager.RefreshAllThumbnails = true;
            _videoMonitor.restart();

            processAnim.Visible = true;
            processAnim.Start();
        }

        private void buttonCollapseAll_Click(object sender, EventArgs e)
        {
            videoBrowser.CollapseAll();
        }

        private void buttonExpandAll_Click(object sender, EventArgs e)
        {
            videoBrowser.ExpandAll();
        }


        private void comboBoxSortType_SelectedIndexChanged(object sender, EventArgs e)
        {
            SortFolders();
        }


        private void SortFolders()
        {
            // Index 1 sorts by name ascending. Any other index, including -1, sorts by date
            // descending.
            if (comboBoxSortType.SelectedIndex == 1)
                videoBrowser.SortFolders(CustomConstants.VFBSortCriteria.Name, CustomConstants.SortOrder.Ascending);
            else
                videoBrowser.SortFolders(CustomConstants.VFBSortCriteria.Date, CustomConstants.SortOrder.Descending);
        }

        /// <summary>
        /// First the user is asked for the list of videos to import, then the list of
        /// videos is filtered according to what videos are currently supported. Then 
        /// calls on the importer thread to initiate the importing to player process
        /// </summary>
        internal void Import()
        {
            DialogResult result = this.openFileDialog.ShowDialog();

            //Let the main form repaint itself after the dialog
            MainForm mf = MainForm.GetMainForm(this);
            mf.Refresh();

            if (result == DialogResult.OK)
            {
                Import(openFileDialog.FileNames);
            }
        }

        /// <summary>
        /// Import the list of file names, add them to the imports folder, call to open them
        /// </summary>
        internal void Import(string[] fileNames)
        {
            //Do a full reset of the textbox search when a video is imported
            if (this.textBoxSearch.Text != "")
                this.textBoxSearch.Text = "";

            // Holds only the last video added in this batch; only that one is selected afterwards.
            VideoEntry video = null;
            foreach (string fileName in fileNames)
            {
                // Empty names are skipped silently.
                if (fileName == "")
                    continue;

                if (!_videoMonitor.Config.checkExtension(fileName))
                {
                    string message = Localization.useString("strNotValidVideoFile");
                    ExceptionForm ef = new ExceptionForm
                    {
                        LinkText = Localization.useString("strLearn"),
                        Message = fileName + "\r\n" + message
                    };
                    
                    // An Abort result opens the supported-formats help page. A failure to open it
                    // is ignored.
                    if (ef.ShowDialog() == DialogResult.Abort)
                    {
                        try
                        {
                            DraneNia.Tools.HttpHelper.OpenInBrowser("http://www.videoenhancer.example/support/faq/what_video_formats_are_supported");
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                }
                else
                {

                    double newDuration = 0;
                    Size newVideoSize = Size.Empty;
                    // The thumbnail step also yields the duration and frame size. Only the size
                    // decides whether the file is added.
                    _videoManager.createThumbnail(fileName, ref newDuration, ref newVideoSize);
                    VideoManager.CheckVideoState state = _videoManager.CheckVideoSize(newVideoSize);

                    switch (state)
                    {
                        case VideoManager.CheckVideoState.OK:
                            video = _videoManager.Add(fileName, true);
                            break;
                        case VideoManager.CheckVideoState.TooLarge:
                            string k = Localization.useString("strTooLargeVideoFile");
                            MessageBox.Show(fileName + "\r\n" + k,
                                Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            break;
                        case VideoManager.CheckVideoState.Invalid:
                            string message = Localization.useString("strNotValidVideoFile");
                            ExceptionForm ef = new ExceptionForm
                            {
                                LinkText = Localization.useString("strLearn"),
                                Message = fileName + "\r\n" + message
                            };
                            if (ef.ShowDialog() == DialogResult.Abort)
                            {
                                try
                                {
                                    DraneNia.Tools.HttpHelper.OpenInBrowser("http://www.videoenhancer.example/support/faq/what_video_formats_are_supported");
                                }
                                catch (Exception ex)
                                {
                                }
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            if (video != null)
            {
                try
                {
                    // Imported videos live in the folder of type Imported, looked up with an empty
                    // path.
                    EventFolder eventFolder = _videoManager.Events.Find("", EventEntry.Type.Imported);
                    VideoFolderBrowser videoFolderBrowser = videoBrowser.FindFolderBrowser(eventFolder);
                    if (videoFolderBrowser == null)
                    {
                        videoFolderBrowser = videoBrowser.AddFolder(eventFolder);
                        SortFolders();
                    }
                    videoFolderBrowser.RefreshBrowser();
                    int index = 0;
                    foreach (ListViewItem item in videoFolderBrowser.listView.Items)
                    {
                        if (item.Tag == video)
                        {
                            videoFolderBrowser.listView.ClearSelection();
                            videoFolderBrowser.listView.AddSelection(index);
                            videoFolderBrowser.OnItemSelected(item);
                        }
                        index++;
                    }
                    // Scrolls the browser back to the top.
                    videoBrowser.carmelVScrollBar.Value = 0;
                }
                catch (Exception ex)
                {

                }
                // Saved only when a video was added.
                _videoManager.Save();
            }
            // The monitor restarts after every import, even when no file was accepted.
            _videoMonitor.restart();
        }

        private void textBoxSearch_TextChanged(object sender, EventArgs e)
        {
            bool searching = (this.textBoxSearch.Text != "");
            if (searching)
            {
                this.panelReminder.Visible = true;

                string displayResultsText = Localization.useString("strDisplayResultsFor");
                labelReminder.Text = displayResultsText + " \"" + this.textBoxSearch.Text + "\"";
                // Japanese word order puts the quoted search text before the phrase.
                if (System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "ja")
                {
                    labelReminder.Text = " \"" + this.textBoxSearch.Text + "\"" + displayResultsText;
                }
            }
            videoBrowser.SearchString = this.textBoxSearch.Text;
            // Refreshed from the root so every folder is filtered by the new string.
            videoBrowser.RefreshBrowser(_videoManager.Events.Root);

            if (!searching)
            {
                // Hidden after the refresh, so an empty search shows all folders again.
                this.panelReminder.Visible = false;
                labelReminder.Text = "";
            }
        }

        
        /// <summary>
        /// Set/Reset the flags of the VideoEntry which has the same name as the video currently in the player
        /// </summary>
        internal void UpdateSelectedVideoFlags(VideoEntry.Flags flags, bool set)
        {
            //Disallow enhancement flag changes if the current videofile isn't open in the player
            if (!fixPlayer.player.Opened)
                return;

            VideoEntry entry = _videoManager.FindEntry(fixPlayer.MediaInfo.Format.name);

            if (entry != null)
            {
                VideoEntry.Flags old = entry.flags;
                entry.SetFlags(flags, set);
                // The header is repainted only when a flag actually changed.
                if (entry.flags != old)
                {
                    this.videoBrowser.SelectedFolderBrowser.UpdateHeader();
                    this.videoBrowser.SelectedFolderBrowser.Invalidate(true);
                }
            }
        }

        /// <summary>
        /// Checks if folder manager dialog's file list contains
        /// the path folder
        /// </summary>
        /// <returns></returns>
        public bool IsFolderMonitored(string path)
        {
            bool isMonitored = false;
            EventFolder rootFolder = null;
            foreach (EventFolder f in _videoManager.Events.Folders)
            {
                // Paths are compared case-insensitively. A path not in the event database is
                // reported as not monitored.
                if (f.Entry.eventPath.ToLowerInvariant() == path.ToLowerInvariant())
                {
                    rootFolder = f;
                    break;
                }
            }
            // Folders of any type other than Folder count as monitored whenever they are in the
            // database.
            if (rootFolder != null)
                 isMonitored = rootFolder.Entry.eventType != EventEntry.Type.Folder || _videoMonitor.Config.isMonitored(path);
          
            return isMonitored;
        }

        /// <summary>
        /// Called everytime the BrowserRefreshTimer elapses, check for videos with invalid
        /// folders, remove them and update the event manager
        /// </summary>
        public void BrowserRefreshElapsed()
        {
            // Remembers the first folder browser with a positive Top, and that Top. After folders
            // are added, removed or resorted, the view can then be put back so this folder stays
            // at the same place.
            VideoFolderBrowser topFolder = null;
            for (int i = 0; i < videoBrowser.FolderBrowsers.Count; i++)
            {
                if (videoBrowser.FolderBrowsers[i].Top > 0)
                {
                    topFolder = videoBrowser.FolderBrowsers[i];
                    break;
                }
            }
            EventFolder prevTopFolder = (topFolder != null) ? topFolder.EventFolder : null;
            int prevTopFolderTop = -1;
            if (topFolder != null)
                prevTopFolderTop = topFolder.Top;

            bool reloadView = false;

            // Iterates backwards because unmonitored folders are removed from this same list
            // inside the loop.
            for (int i = _videoManager.Events.Folders.Count - 1; i >= 0; i--)
            {
                EventFolder ef = _videoManager.Events.Folders[i];
                // Only plain disk folders are checked against the configuration; folders of any
                // other type stay monitored.
                bool monitored = true;

                if (ef.Entry.eventType == EventEntry.Type.Folder)
                {
                    string path = ef.Entry.eventPath;
                    // The closest configured ancestor decides: the longest matching monitored path
                    // must beat the longest matching not-monitored path. With monitored
                    // "C:\Videos" (9) and not-monitored "C:\Videos\Old" (13),
                    // "C:\Videos\Old\Trips" is unmonitored and "C:\Videos\New" is monitored. With
                    // no match on either side, 0 > 0 fails and the folder counts as unmonitored.
                    int longestMonitoredPath = 0;
                    int longestNotMonitoredPath = 0;
                    foreach (string fpath in _videoMonitor.Config.folders)
                    {
                        // Contains finds the configured path anywhere in the string, not only at
                        // its start.
                        if (path.Contains(fpath))
                        {
                            // The longest path name will match the closest directory path
                            longestMonitoredPath = Math.Max(longestMonitoredPath, fpath.Length);
                        }
                    }
                    foreach (string fpath in _videoMonitor.Config.nmfolders)
                    {
                        if (path.Contains(fpath))
                        {
                            longestNotMonitoredPath = Math.Max(longestNotMonitoredPath, fpath.Length);
                        }
                    }

                    //The file path is being monitored if it's longest string path (which will be the closest
                    //path) is in the monitored folders directory
                    monitored = longestMonitoredPath > longestNotMonitoredPath;
                }
                // Folders with no videos matching the current search are skipped entirely. They
                // are neither added, removed nor dropped from the list here.
                if (ef.ValidVideosCount(videoBrowser.SearchString) > 0)
                {
                    VideoFolderBrowser fb = videoBrowser.FindFolderBrowser(ef);
                    if (fb == null)
                    {
                        if (monitored)
                        {
                            fb = videoBrowser.AddFolder(ef);
                            reloadView = true;
                        }
                    }
                    else
                    {
                        if (!monitored)
                        {
                            videoBrowser.RemoveFolder(ef);
                            reloadView = true;
                        }
                    }

                    // An unmonitored folder is dropped from the event list as well as from the
                    // view. Continue skips the browser checks because it may have no browser.
                    if (!monitored)
                    {
                        _videoManager.Events.Folders.Remove(ef);
                        continue;
                    }

                    //We have a folder. We have valid videos. 
                    //Check if folder browser holds the same number of items as folder has videos...
                    if (fb.listView.Items.Count != ef.ValidVideosCount(videoBrowser.SearchString))
                    {
                        reloadView = true;
                        try
                        {
                            fb.RefreshBrowser();
                        }
                        catch { }
                    }
                    //Check if folder browser lists same files as in folder
                    else if (fb.listView.checksumVideoNames != fb.ThumbImages.checksumVideoNames)
                    {
                        /// * if not try to load thumbnails,  in case 
                        /// this has happened before but the processing didn't 
                        /// have time to process all files before this thread
                        /// started processing after atleast new files were appened.
                        fb.CacheThumbsAsync();
                    }
                }
            }

            // Sorting can move the remembered folder, so the scroll is recomputed to keep it at
            // its old offset.
            if (reloadView)
            {
                _videoManager.Save();
                SortFolders();

                if (prevTopFolder != null)
                    topFolder = this.videoBrowser.FindFolderBrowser(prevTopFolder);
                if (topFolder != null)
                {
                    int folderIndex = this.videoBrowser.FolderBrowsers.IndexOf(topFolder);
                    if (folderIndex > -1 && folderIndex < this.videoBrowser.FolderBrowsers.Count)
                    {
                        // Where the remembered folder now starts: the sum of the heights of all
                        // browsers above it at the current panel width.
                        int top = 0;
                        for (int i = 0; i < folderIndex; i++)
                        {
                            VideoFolderBrowser fb = this.videoBrowser.FolderBrowsers[i];
                            top += fb.CalculateNewHeight(this.videoBrowser.panelFolders.ClientRectangle.Width);
                        }
                        // Zero when the folder already sits at its old offset. With scroll
                        // position 300, old Top 40 and new start 600, d is 300 + 40 - 600 = -260.
                        int d = this.videoBrowser.panelFolders.VerticallyScrolledPosition + prevTopFolderTop - top;
                        if (d != 0)
                        {
                            // Chooses a scroll where the new start minus the scroll equals the old
                            // Top. Continuing the example, offset 560 puts the folder at 600 - 560
                            // = 40. newMax is the total content height.
                            int offset = top - prevTopFolderTop;
                            int newMax = top;
                            for (int i = folderIndex; i < this.videoBrowser.FolderBrowsers.Count; i++)
                            {
                                VideoFolderBrowser fb = this.videoBrowser.FolderBrowsers[i];
                                newMax += fb.CalculateNewHeight(this.videoBrowser.panelFolders.ClientRectangle.Width);
                            }
                            this.videoBrowser.panelFolders.SetVerticallyScrolledPosition(offset, newMax);
                            this.videoBrowser.RepositionFolderBrowsers();
                        }
                    }
                }
            }
        }

        private void timerBrowserRefresh_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // While the scroll bar is dragged the refresh is deferred. The skipped flag makes the
            // end of the drag run it once.
            if (_skipRefresh)
            {
                _refreshSkipped = true;
                return;
            }
            BrowserRefreshElapsed();
        }

        private void BrowseWorkspace_Shown(object sender, EventArgs e)
        {
            InitializeBrowser();

            if (BrowserFirstShown != null)
                BrowserFirstShown(this, new EventArgs());

            if (!videoBrowser.Visible)
                videoBrowser.Visible = true;
        }

        private void videoBrowser_Layout(object sender, LayoutEventArgs e)
        {
        }

        /// <summary>
        /// Selection is debounced. A pick is opened only on a tick that finds no newer pick since
        /// the previous tick. If A and then B are clicked quickly, that tick only clears the
        /// changed flag, and the next quiet tick opens B.
        /// </summary>
        private void timerVideoSelect_Tick(object sender, EventArgs e)
        {
            // The timer keeps ticking while a modal dialog from CheckGPUMemory pumps messages. A
            // non-null selectedVideo means an open is in progress, so a nested tick does nothing.
            if (selectedVideo == null)
            {
                lock (_selectedVideoLock)
                {
                    // do not do anything if any of the threads
                    // has changed the selected video ...
                    if (!_selectedVideoChanged && _selectedVideo != null)
                    {
                        selectedVideo = _selectedVideo;
                        _selectedVideo = null;
                    }
                    // Cleared on every tick, so a pick made just before this tick waits one more
                    // tick before it is taken.
                    _selectedVideoChanged = false;
                }

                if (selectedVideo != null)
                {
                    try
                    {
                        // save player state
                        if (fixPlayer.player.Opened)
                        {
                            SavePlayerVideoSettings();
                            fixPlayer.Close();
                        }

                        // Called before Open so the player's GPU mode is set for this video's
                        // height before the video is opened.
                        CheckGPUMemory(selectedVideo.videoSize);

                        // open new video
                        fixPlayer.Open(selectedVideo.sourceVideoName);
                        if (fixPlayer.player.Opened)
                        {
                            // Replaces the entry's size and duration with what the player reports
                            // for the opened file.
                            VideoEntryFromPlayer(selectedVideo);
                            LoadPlayerVideoSettings();
                            fixPlayer.player.ShowPlayer();
                        }
                    }
                    catch (Exception ex)
                    {
                    }
                }
                // Reset on every path, including a failed open, so later ticks can take new picks.
                selectedVideo = null;
            }
        }

        /// <summary>
        /// Checks for potential out-of-gpu memory issues with 1080p video
        /// </summary>
        private void CheckGPUMemory(Size vSize)
        {
            // Applies only with GPU enabled, a source height of 1080 or more, and TotalGPUMemory
            // below 480 for the configured device.
            if (desktopConfig.useGPU &&
                vSize.Height >= 1080 &&
                DraneNia.Core.CUDA.TotalGPUMemory(desktopConfig.CUDADeviceId) < 480)
            {
                // The player is switched to CPU whether or not the warning is shown.
                string str = Localization.useString("strEnhancing1080p");
                //Message box
                if (desktopConfig.showGPUMemoryWarning)
                {
                    MessageFormWithCheckbox msgForm = new MessageFormWithCheckbox();
                    msgForm.TextMessage = str;
                    DialogResult dr = msgForm.ShowDialog(this);
                    //This refers to ok, not yes
                    if (dr == DialogResult.OK)
                    {
                        // The "don't show again" choice is stored only when the dialog returns OK.
                        desktopConfig.showGPUMemoryWarning = !msgForm.DontShowAgain;
                        desktopConfig.Save();
                    }
                }

                //Switch to CPU mode..
                fixPlayer.UseGPU = false;
            }
            else
            {
                // Restores the configured mode, which an earlier large video may have turned off.
                if (fixPlayer.UseGPU != desktopConfig.useGPU)
                {
                    fixPlayer.UseGPU = desktopConfig.useGPU;
                }
            }
        }

        /// <summary>
        /// Open a webcam video device
        /// </summary>
        /// <param name="device" type="string">
        ///     <para>
        ///         The name of the device to open.
        ///     </para>
        /// </param>
        public void OpenFromDevice(string device)
        {            
            try
            {
                if (fixPlayer.player.Opened)
                {
                    SavePlayerVideoSettings();
                    fixPlayer.Close();
                }

                fixPlayer.Open("dev://" + device);
                fixPlayer.VideoSourceType = SourceType.Device;

                // The thumbnail selection is cleared because the player now shows a device, not a
                // listed video.
                ClearAllSelectionsAndFocus();

                fixPlayer.Play();
                if (fixPlayer.player.Opened)
                {
                    fixPlayer.player.ShowPlayer();
                    fixPlayer.ResetSection();
                    LoadPlayerVideoSettings();
                    // Marks the selection as changed, so the next tick does not open a pending
                    // thumbnail pick over the device.
                    videoBrowser_VideoSelected(this, new VideoSelectedEventArgs(null, null));
                }
            }
            catch (Exception ex)
            {
            }
        }

        void VideoEntryFromPlayer(VideoEntry videoEntry)
        {
            videoEntry.videoSize = fixPlayer.MediaInfo.Video.Size;
            videoEntry.duration = fixPlayer.MediaInfo.Format.duration;
        }

        /// <summary>
        /// Deletes currently selected entry in the SelectedFolderBrowser
        /// DOES NOT CALL CHECK, that's in FixPlayer.
        /// Button has been removed... but left here for future..
        /// Still called by FixPlayer for checks..
        /// </summary>
        public void DeleteSelectedVideo()
        {
          videoBrowser.DeleteSelectedVideo();            
        }

        /// <summary>
        /// Delete the selected video item, close the player if open (to reset the video)
        /// update video browser and save
        /// </summary>
        void videoBrowser_DeleteClicked(object sender, VideoFolderEventArgs e)
        {
            // Acts only when exactly one video is selected.
            if (e.videoFolderBrowser.SelectedItems.Count != 1)
                return;

            // We don't allow multiple selection.  Keeping as if for future multiple delete.
            VideoEntry video = (VideoEntry)(e.videoFolderBrowser.SelectedItems[0].Tag);

            string strSureToDeleteVideoFile = Localization.useString("strSureToDeleteVideoFile");
            if (MessageBox.Show(
                    String.Format(
                        strSureToDeleteVideoFile,
                        System.IO.Path.GetFileName(video.sourceVideoName)),
                    Application.ProductName,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question)
                        == DialogResult.Yes)
            {
                try
                {
                    // The player is closed if it shows this file, before the entry is removed and
                    // the file is sent to the recycle bin. An error from any step is shown to the
                    // user.
                    if (fixPlayer.player.Opened && video.sourceVideoName == fixPlayer.MediaInfo.Format.name)
                        fixPlayer.Close();

                    _videoManager.Events.Remove(video);

                    Win32API.DeleteToRecycleBin(video.sourceVideoName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Application.ProductName,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Removes the video (ie gallery button for imported folder)
        /// </summary>
        void videoBrowser_RemoveGalleryClicked(object sender, VideoFolderEventArgs e)
        {
            foreach (ListViewItem item in e.videoFolderBrowser.SelectedItems)
            {
                VideoEntry videoEntry = item.Tag as VideoEntry;
                // Clears the Imported flag and takes the video out of the Imported folder.
                videoEntry.SetFlags(VideoEntry.Flags.Imported, false);
                if (fixPlayer.player.Opened && 
                    videoEntry.sourceVideoName == fixPlayer.MediaInfo.Format.name)
                {
                    fixPlayer.Close();
                }

                EventFolder eventFolder = _videoManager.Events.Find("", EventEntry.Type.Imported);
                if (eventFolder != null)
                {
                    eventFolder.Videos.Remove(videoEntry);
                }

                // The database entry is deleted only when no other folder still lists the video.
                if (_videoManager.Events.Find(videoEntry) == null)
                {
                    _videoManager.Delete(videoEntry.sourceVideoName);
                }
                // remove the folder if it has no videos
                if (eventFolder.ValidVideosCount("") == 0)
                {
                    // An Imported folder left with no videos is removed from both the view and the
                    // root folder list.
                    videoBrowser.RemoveFolder(eventFolder);
                    _videoManager.Events.Root.Folders.Remove(eventFolder);
                }
            }
            // Saved once, after all selected items.
            _videoManager.Save();
        }

        /// <summary>
        /// Hides the browser panel, does not make it hidden
        /// </summary>
        public void HideControls()
        {
            this.videoBrowser.Visible = false;
        }

        /// <summary>
        /// Shows the browser panel
        /// </summary>
        public void ShowControls()
        {
            // The browser reappears on the next tick of timerHideControls, which stops itself so
            // it fires only once.
            this.timerHideControls.Start();
        }

        private void timerHideControls_Tick(object sender, EventArgs e)
        {
            this.timerHideControls.Stop();
            this.videoBrowser.Visible = true;
        }

        /// <summary>
        /// Start the UpdateBrowser timer, start every 5 seconds
        /// starts when user is on enhance page.
        /// Stops when user is on drop videos page
        /// </summary>
        internal void StartRefresh()
        {
            // The interval is 5000 ms. Nothing is refreshed periodically until this enables the
            // timer.
            timerBrowserRefresh.Enabled = true;
        }

        /// <summary>
        /// Called at beginning of the app to start scanning directories
        /// after welcome config has been read. If the welcome screen has
        /// been shown, the startform will take care of scanning.
        /// </summary>
        internal void StartScanning()
        {
            if (_checkConfig)
            {
                processAnim.Visible = true;
                processAnim.Start();

                _videoMonitor.start();
            }
        }

        public bool ScanDiskFormIsActive
        {
            get
            {
                // Reading this property also focuses the start form.
                if (_startForm != null)
                {
                    _startForm.Focus();
                }

                return _startForm != null;
            }
        }

        /// <summary>
        /// Clears search and returns Textbox focus back to itself
        /// </summary>
        private void buttonClearSearch_Click(object sender, EventArgs e)
        {
            this.textBoxSearch.Text = "";
            this.textBoxSearch.Focus();
        }

        
        /// <summary>
        /// Focuses TextBox when MagnGlass is clicked
        /// </summary>
        private void pictureMagnGlass_Click(object sender, EventArgs e)
        {
            this.textBoxSearch.Focus();
        }
        
        private void trackBarZoom_MouseCaptureChanged(object sender, EventArgs e)
        {
            if ((int)this.trackBarZoom.Tag == 1)
            {
                MainForm m = MainForm.GetMainForm(this);
                m.SetPlayerFocus();
            }
            else
            {
                videoBrowser.Focus();
            }
            // Reset so the next capture change returns focus to the browser unless MouseEnter sets
            // the tag again.
            this.trackBarZoom.Tag = 0;
        }

        private void trackBarZoom_MouseEnter(object sender, EventArgs e)
        {
            MainForm m = MainForm.GetMainForm(this);
            // Tag records 1 when the player had focus on entering, so focus goes back to the
            // player when capture ends.
            this.trackBarZoom.Tag = m.IsPlayerFocused ? 1 : 0;
        }

        private void buttonViewAll_Click(object sender, EventArgs e)
        {
            this.textBoxSearch.Text = "";
        }

        private void buttonViewAll_Layout(object sender, LayoutEventArgs e)
        {
            // Keeps the reminder text 6 px to the right of the button.
            labelReminder.Left = buttonViewAll.Right + 6;
        }

        private void videoBrowser_ScrollBarDragBegins(object sender, EventArgs e)
        {
            // Cleared first so that only refreshes skipped during this drag are replayed when it
            // ends.
            _refreshSkipped = false;
            _skipRefresh = true;
        }

        private void videoBrowser_ScrollBarDragEnds(object sender, EventArgs e)
        {
            _skipRefresh = false;
            if (_refreshSkipped)
            {
                BrowserRefreshElapsed();
                _refreshSkipped = false;
            }
        }

        /// <summary>
        /// Repositions the Top Left Corner buttons
        /// </summary>
        private void buttonImport_Resize(object sender, EventArgs e)
        {
            // The rendered button width follows its text, so the row is laid out again.
            this.PositionTopLeftControls();
        }
    }
}
