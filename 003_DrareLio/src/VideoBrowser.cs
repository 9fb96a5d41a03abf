/*
 * Shows the subfolders of a root event folder as a vertical stack of folder browsers inside one
 * scrolling panel, and passes their selection and click events up to its own subscribers. Setting
 * RootFolder clears the old browsers and builds new ones. Layout, scrolling, expand or collapse,
 * sorting and thumb-size changes all end in RepositionFolderBrowsers, which computes each
 * browser's Top from the scroll position and then asks ManageMemBmp for bitmap work. That work
 * runs on a BackgroundWorker: requests made while it is busy are queued and replayed when it
 * completes. Browsers are disposed under a lock on FolderBrowsers, and the workers take the same
 * lock. A shared context menu acts on the single selected thumb of the selected folder browser.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TalvaTia;
using DrareLio.Browse;
using DrareLio;
using DrareLio.Tools;

namespace DrareLio
{
    public partial class VideoBrowser : UserControl
    {
        /// <summary>
        /// Created in the constructor. It is the parent of every folder browser and shares
        /// carmelVScrollBar with them.
        /// </summary>
        public PanelFoldersPanel panelFolders;

        #region Events

        // Video browsers for source video selects a video
        public event VideoSelectedEventHandler VideoSelected;
        // an event came from a video browser for auto enhancement
        public event VideoFolderEventHandler AutoEnhanceClicked;
        // an event came from a video browser for thumbnail saving
        public event VideoFolderEventHandler SaveClicked;
        // an event came from a video browser for video deletion from disc
        public event VideoFolderEventHandler DeleteClicked;
        // an event came from a video browser for video removal from media gallery
        public event VideoFolderEventHandler RemoveGalleryClicked;
        // notify the main form that a source video thumb has been double clicked
        public event EventHandler VideoDoubleClicked;
        // notify when scroll bar dragging begins
        public event EventHandler ScrollBarDragBegins;
        // notify scroll bar dragging ends
        public event EventHandler ScrollBarDragEnds;
        #endregion


        /// <summary>
        /// Written only by setRootFolder, so it keeps its last non-null value.
        /// </summary>
        private EventFolder _rootFolder;
        public EventFolder RootFolder
        {
            get { return _rootFolder; }
            // Assigning null is ignored, so the current folders and browsers stay as they are.
            set { setRootFolder(value); }
        }

        /// <summary>
        /// An empty string means no filtering. RefreshBrowser gives this string to each folder
        /// browser unless the folder's own title contains it, ignoring case. For example, with
        /// "beach", a folder titled "Beach trip" shows all its videos, while a folder titled
        /// "Holidays" is filtered on "beach".
        /// </summary>
        public string SearchString = "";
        /// <summary>
        /// Its order is the on-screen order, because RepositionFolderBrowsers stacks browsers by
        /// list index. RemoveFolder, ClearFolders and both workers also use it as their lock
        /// object.
        /// </summary>
        public List<VideoFolderBrowser> FolderBrowsers;
        /// <summary>
        /// These header skins are shared. AddFolder replaces FHSkinSave whenever a new header's
        /// SaveText differs from the current skin's text.
        /// </summary>
        public FolderHeaderItemSkin
            FHSkinEnhance = VideoFolderBrowserHeader.CreateEnhanceSkin(),
            FHSkinSave = VideoFolderBrowserHeader.CreateSaveSkin("保存到磁盘"),
            FHSkinFolder = VideoFolderBrowserHeader.CreateFolderSkin();
        /// <summary>
        /// Built in the constructor from the control's width at that time. panelFolders_Layout only
        /// ever widens it, never narrows it.
        /// </summary>
        public FolderHeaderBackSkin FHSkinBack;

        /// <summary>
        /// True only while setRootFolder is adding browsers. AddFolder creates browsers hidden
        /// while it is set.
        /// </summary>
        bool _initializingFolders;

        public Bitmap bmpMarkNotSaved = Properties.Resources.thumb_notsaved_icon;
        public Bitmap bmpMarkSaved = Properties.Resources.thumb_saved_icon;


        #region Constructor

        /// <summary>
        /// Four arrow frames that every folder header shares through AnimImages. AnimFrame is set
        /// to the last of them.
        /// </summary>
        System.Collections.ArrayList imagesAnim = new ArrayList();

        /// <summary>
        /// InitializeComponent must run first, because the panel set up below is linked to
        /// carmelVScrollBar, which it creates.
        /// </summary>
        public VideoBrowser()
        {
            InitializeComponent();
            FontPatcher.SetSystemFont(this);

            // Create our scrolling panel
            panelFolders = new PanelFoldersPanel();
            panelFolders.Dock = DockStyle.Fill;
            panelFolders.BackColor = System.Drawing.Color.FromArgb(207, 207, 207);
            panelFolders.BackgroundImageClient = null;
            panelFolders.BackgroundImageTop = null;
            panelFolders.BackImageStyle = CarmelPanel.ImageStyle.Tile;
            panelFolders.Location = new System.Drawing.Point(0, 0);
            panelFolders.Name = "panelFolders";
            panelFolders.Size = new System.Drawing.Size(334, 189);
            panelFolders.TabIndex = 0;
            panelFolders.VerticallyScrolledPosition = 0;
            // In ScrollBar mode, RepositionFolderBrowsers places every browser by hand. In None
            // mode it returns at once, and AddFolder docks new browsers to the top instead.
            panelFolders.VScrollBar = carmelVScrollBar;
            panelFolders.VScrollMode = CarmelPanelVScrollMode.ScrollBar;

            #region event hookup

            panelFolders.Layout += panelFolders_Layout;
            // Any scroll with a non-zero offset recomputes the browser positions.
            panelFolders.PanelScrolling += new PanelScrollingEventHandler(panelFolders_PanelScrolling);

            #endregion

            this.Controls.Add(panelFolders);
            // Child index 0 puts the panel first in z-order. WinForms resolves docking in reverse
            // z-order, so the panel's Fill docking is applied after the other controls.
            this.Controls.SetChildIndex(panelFolders, 0);

            FolderBrowsers = new List<VideoFolderBrowser>();

            imagesAnim.Add(Properties.Resources.arrow_01);
            imagesAnim.Add(Properties.Resources.arrow_02);
            imagesAnim.Add(Properties.Resources.arrow_03);
            imagesAnim.Add(Properties.Resources.arrow_04);

            // this.Width is still the designer size at this point, so the back skin may start
            // narrower than the panel.
            FHSkinBack = VideoFolderBrowserHeader.CreateBackSkin(this.Width);

        }
        #endregion

        /// <summary>
        /// Clears and disposes the existing browsers, then adds one browser per subfolder with
        /// panel layout suspended. Because _initializingFolders is true, the new browsers start
        /// hidden; timerVisibility reveals them once StartCaching enables it.
        /// </summary>
        private void setRootFolder(EventFolder value)
        {
            if (value == null)
                return;
            ClearFolders();
            _rootFolder = value;

            _initializingFolders = true;
            panelFolders.SuspendLayout();

            foreach (EventFolder subFolder in _rootFolder.Folders)
            {
                AddFolder(subFolder);
            }
            _initializingFolders = false;
            panelFolders.ResumeLayout();
        }

        /// <summary>
        /// For a folder other than the root, only its matching browser refreshes, and nothing
        /// happens if no browser matches. For the root, every browser gets its search string reset
        /// or reapplied and is refreshed, and then all are repositioned.
        /// </summary>
        public void RefreshBrowser(EventFolder eventFolder)
        {
            if (eventFolder != RootFolder)
            {
                VideoFolderBrowser vfb = FindFolderBrowser(eventFolder);
                if (vfb != null)
                    vfb.RefreshBrowser(eventFolder);
            }
            else
            {
                panelFolders.SuspendLayout();
                // Scrolls back to the top, because filtering can change every browser's height.
                panelFolders.VerticallyScrolledPosition = 0;

                foreach (VideoFolderBrowser vfb in FolderBrowsers)
                {
                    if ((SearchString == "") || (vfb.EventFolder.Title.IndexOf(SearchString, StringComparison.InvariantCultureIgnoreCase) >= 0))
                        vfb.SearchString = "";
                    else
                        vfb.SearchString = SearchString;

                    vfb.RefreshBrowser();
                }

                panelFolders.ResumeLayout();

                // This runs after ResumeLayout, so positions come from the heights the refresh
                // produced.
                RepositionFolderBrowsers();
            }
            Invalidate();
        }

        /// <summary>
        /// Read-only. It changes only through selectFolderBrowser when a thumb is selected.
        /// </summary>
        public VideoFolderBrowser SelectedFolderBrowser
        {
            get { return _selectedFolderBrowser; }
        }
        private VideoFolderBrowser _selectedFolderBrowser;

        /// <summary>
        /// Matches by reference, so at most one browser has Selected set. Passing null clears the
        /// flag on every browser.
        /// </summary>
        void selectFolderBrowser(VideoFolderBrowser vfb)
        {
            _selectedFolderBrowser = vfb;
            foreach (VideoFolderBrowser mvfb in FolderBrowsers)
            {
                mvfb.Selected = (object.ReferenceEquals(mvfb, vfb));
            }
        }

        /// <summary>
        /// Does not keep any browser anchored on screen; browsers are restacked from the current
        /// scroll position.
        /// </summary>
        public void RepositionFolderBrowsers()
        {
            RepositionFolderBrowsers(false);
        }
        /// <summary>
        /// Calculate and re-attribute the locations and dimensions of our VideoFolderBrowsers controls
        /// </summary>
        private void RepositionFolderBrowsers(bool fixFirstValidVFBPosition)
        {
            // In None mode the browsers are docked, so docking does the layout instead.
            if (panelFolders.VScrollMode == CarmelPanelVScrollMode.None)
                return;

            if (FolderBrowsers.Count == 0)
                return;

            // fromIndex is the first valid browser. When positions are fixed, toIndex is the first
            // valid browser whose Top is not negative (the anchor that should stay in place);
            // otherwise toIndex equals fromIndex.
            int lastValidVFBIndex = 0;
            int fromIndex = -1;
            int toIndex = -1;
            int arraysize = FolderBrowsers.Count - 1;

            // to prevent NT to do all the drawStuff for nothing
            if (Environment.OSVersion.Version.Major > 5)
                CarmelTools.SuspendDrawing(panelFolders);

            panelFolders.SuspendLayout();
            foreach (VideoFolderBrowser vfb in FolderBrowsers)
                vfb.SuspendLayout();

            VideoFolderBrowser folderBrowser = null;
            // The first pass finds fromIndex and toIndex. Invalid browsers met before the break
            // are moved to the panel's height, out of view. For example, with browsers [invalid, A
            // at Top -300, B at Top 50] and fixing on, index 0 is parked, A sets fromIndex 1 and
            // is skipped, and B sets toIndex 2.
            for (int i = 0; i <= arraysize; i++)
            {
                folderBrowser = FolderBrowsers[i];
                if (folderBrowser.Valid)
                {
                    if (fromIndex == -1)
                        fromIndex = i;
                    if (!fixFirstValidVFBPosition)
                        toIndex = fromIndex; // fixing only the fromIndex is better for perfs than using both
                    else
                    {
                        if (folderBrowser.Top < 0)
                            continue;
                        toIndex = i;
                    }
                    if ((fromIndex > -1) && (toIndex > -1))
                        break;
                }
                else
                    folderBrowser.Top = panelFolders.Height; // hide invalid VFBs
            }
            // No valid browser exists, so the suspensions are undone and nothing is positioned.
            if (fromIndex == -1)
            {
                foreach (VideoFolderBrowser vfb in FolderBrowsers)
                    vfb.ResumeLayout(false);
                panelFolders.ResumeLayout(false);
                CarmelTools.ResumeDrawing(panelFolders);
                return;
            }

            // Adds up the heights of the valid browsers above the anchor. Without fixing, the
            // range is empty and height stays 0.
            int height = 0;
            for (int i = fromIndex; i < toIndex; i++)
            {
                folderBrowser = FolderBrowsers[i];
                if (folderBrowser.Valid)
                    height += folderBrowser.CalculateNewHeight(panelFolders.ClientRectangle.Width);
            }

            int scrolledPosition, scrollLength;

            // Works out the scroll position that keeps the anchor at its current screen offset.
            // With A 400 high above anchor B at Top 100: height is 400, scrolledPosition is 100,
            // scrollLength is 300. Scrolling to 300 puts A at -300 and B at 100 again.
            if (fixFirstValidVFBPosition)
            {
                scrolledPosition = 0;
                if ((toIndex > 0) && (FolderBrowsers[fromIndex].Top < 0))
                {
                    scrolledPosition = FolderBrowsers[toIndex].Top;
                }
                else
                    toIndex = 0;
                scrollLength = Math.Max(0, height - scrolledPosition);

                // Adds the heights from the anchor down to the end, so height becomes the total
                // content height passed to the panel.
                for (int i = toIndex; i <= arraysize; i++)
                {
                    folderBrowser = FolderBrowsers[i];
                    if (folderBrowser.Valid)
                        height += folderBrowser.CalculateNewHeight(panelFolders.ClientRectangle.Width);
                }

                panelFolders.SetVerticallyScrolledPosition(scrollLength, height);
            }

            // The first valid browser goes at minus the scroll position. Each later valid browser
            // goes directly below the previous valid one, using its computed height. With scroll
            // 300 and A 400 high, A is at -300 and B at 100.
            folderBrowser = FolderBrowsers[fromIndex];
            folderBrowser.UpdateSize();
            folderBrowser.Top = -panelFolders.VerticallyScrolledPosition;

            lastValidVFBIndex = fromIndex;
            fromIndex++;
            for (int i = fromIndex; i <= arraysize; i++)
            {
                folderBrowser = FolderBrowsers[i];
                folderBrowser.UpdateSize(); // wee need this to calculate size and load memBitmaps if the VFB was in Wireframe mode
                if (folderBrowser.Valid)
                {
                    var lastValidFolderBrowser = FolderBrowsers[lastValidVFBIndex];
                    folderBrowser.Top = lastValidFolderBrowser.Top + lastValidFolderBrowser.CalculateNewHeight(panelFolders.ClientRectangle.Width);
                    lastValidVFBIndex = i;
                }
                else
                {
                    folderBrowser.Top = panelFolders.Height; // hide invalid VFBs
                }
            }

            // Positions are now final, so a pass over all browsers, or one queued for later, can
            // load the bitmaps that are now visible.
            ManageMemBmp();

            // Loops over the panel's child controls rather than FolderBrowsers, so every child of
            // the panel is expected to be a VideoFolderBrowser.
            foreach (VideoFolderBrowser vfb in panelFolders.Controls)
                vfb.ResumeLayout();

            panelFolders.ResumeLayout();

            if (Environment.OSVersion.Version.Major > 5)
                CarmelTools.ResumeDrawing(panelFolders);

            panelFolders.Invalidate();
        }


        #region event handling
        /// <summary>
        /// A video (thumb) has been selected in a video browser
        /// We cascade the event
        /// </summary>
        private void vfb_VideoSelected(object sender, VideoSelectedEventArgs e)
        {
            // When the selection moves to another folder browser, the previous browser's thumb
            // selection is cleared first. This keeps selected thumbs in only one folder. The
            // original sender is then passed on unchanged.
            if ((_selectedFolderBrowser == null) || (!_selectedFolderBrowser.Equals(e.videoFolderBrowser)))
            {
                if (_selectedFolderBrowser != null)
                    _selectedFolderBrowser.listView.ClearSelection();
                selectFolderBrowser(e.videoFolderBrowser);
            }

            if (VideoSelected != null)
                VideoSelected(sender, e);
        }

        /// <summary>
        /// A thumb video has been selected for enhancement in a video browser
        /// We cascade the event
        /// </summary>
        private void vfb_EnhanceClicked(object sender, VideoFolderEventArgs e)
        {
            if (AutoEnhanceClicked != null)
                AutoEnhanceClicked(sender, e);
        }

        /// <summary>
        /// A thumb video has been selected for thumb saving in a video browser
        /// We cascade the event
        /// </summary>
        private void vfb_SaveClicked(object sender, VideoFolderEventArgs e)
        {
            if (SaveClicked != null)
                SaveClicked(sender, e);
        }

        /// <summary>
        /// A thumb video has been double clicked
        /// We cascade the event
        /// </summary>
        private void vfb_VideoDoubleClicked(object sender, EventArgs e)
        {
            if (VideoDoubleClicked != null)
                VideoDoubleClicked(sender, e);
        }

        #endregion

        /// <summary>
        /// Add a new VideoFolderBrowser if it doesn't exist or return the existing VideoFolderBrowser from the EventFolder
        /// </summary>
        public VideoFolderBrowser AddFolder(EventFolder eventFolder)
        {
            // Is the folder yet in our collection?
            int existsIndex = FindFolderIndex(eventFolder);
            // Matching uses EventFolder.Equals, so each folder gets at most one browser. A repeat
            // call returns the existing browser without resetting it.
            if (existsIndex > -1)
                return FolderBrowsers[existsIndex];

            VideoFolderBrowser vfb = new VideoFolderBrowser(eventFolder);
            vfb.BackColor = System.Drawing.Color.Transparent;

            vfb.Width = 1; // On redimentionne en temps utile de manière à éviter un flash au scrMaximized
            // A new browser inherits the current thumb size and wireframe state, so it matches the
            // browsers already shown.
            vfb.ThumbSize = ThumbSize;

            #region event hookup

            // Selection, enhance, save and double-click are forwarded outward. The wheel is routed
            // to the shared scroll bar. Expand changes restack the list. Renames refresh the
            // browser. Missing thumbs queue a bitmap pass for this browser alone.
            vfb.VideoSelected += vfb_VideoSelected;
            vfb.AutoEnhanceClicked += vfb_EnhanceClicked;
            vfb.SaveClicked += vfb_SaveClicked;
            vfb.VideoDoubleClicked += vfb_VideoDoubleClicked;
            vfb.MouseWheel += new MouseEventHandler(vfb_MouseWheel);
            vfb.ExpandedChanged += vfb_ExpandedChanged;
            vfb.VideoRenamed += vfb_VideoRenamed;
            vfb.ThumbsAreMissing += vfb_ThumbsAreMissing;
            #endregion
            if (panelFolders.VScrollMode == CarmelPanelVScrollMode.None)
                vfb.Dock = DockStyle.Top;
            vfb.WireframeThumbs = WireframeThumbs;
            vfb.WireframeMode = WireframeThumbsMode.StretchedImage;
            vfb.AlwaysDrawFromFile = false;
            vfb.Expanded = true;
            // Hidden during setRootFolder. timerVisibility reveals such browsers one at a time.
            vfb.Visible = !_initializingFolders;
            vfb.SearchString = SearchString;
            // All browsers share one context menu. Its Opening handler decides what to show from
            // _selectedFolderBrowser.
            vfb.thumbsContextMenu = contextMenuStrip1;
            
            vfb.parentBrowser = this;

            vfb.videoFolderHeader.AnimImages = imagesAnim;
            vfb.videoFolderHeader.AnimFrame = Properties.Resources.arrow_04;
            // load a new skin if SaveText is different
            if (FHSkinSave.itemText != vfb.videoFolderHeader.SaveText)
            {
                // The old save skin is disposed before its replacement is created, so only one
                // save skin is held at a time.
                FHSkinSave.Dispose();
                FHSkinSave = VideoFolderBrowserHeader.CreateSaveSkin(vfb.videoFolderHeader.SaveText);
            }

            // The browser is added to the panel and sized before it joins FolderBrowsers and is
            // refreshed.
            panelFolders.Controls.Add(vfb);
            vfb.UpdateSize();
            FolderBrowsers.Add(vfb);
            vfb.RefreshBrowser();

            return vfb;
        }

        private void vfb_ThumbsAreMissing(object sender, EventArgs e)
        {

            // Passes this one browser as the target, so a busy worker queues it rather than
            // restarting a full pass.
            ManageMemBmp(sender);
        }

        private void vfb_VideoRenamed(object sender, EventArgs e)
        {
            // The sender is expected to be a VideoFolderBrowser.
            var vfb = sender as VideoFolderBrowser;
            vfb.RefreshBrowser();
        }

        /// <summary>
        /// One of the VideoFolderBrowser has expanded or collapsed: we reposition all other browsers
        /// </summary>
        void vfb_ExpandedChanged(object sender, EventArgs e)
        {
            RepositionFolderBrowsers();
        }

        void vfb_MouseWheel(object sender, MouseEventArgs e)
        {
            // Wheel events from any browser drive the single shared scroll bar, so the whole list
            // scrolls no matter which browser has focus.
            carmelVScrollBar.DoMouseWheel(e);
        }


        /// <summary>
        /// We resort the VideoFolderBrowsers according to criterias and reposition all folders
        /// </summary>
        internal void SortFolders(CustomConstants.VFBSortCriteria criteria, CustomConstants.SortOrder order)
        {
            // Any other criteria value leaves the list order unchanged, but the child indices and
            // positions are still rebuilt.
            switch (criteria)
            {
                case CustomConstants.VFBSortCriteria.Name:
                    {
                        if (order == CustomConstants.SortOrder.Descending) 
                            FolderBrowsers.Sort(Comparisons.CompareFolderBrowsersByNameDes);
                        else
                            FolderBrowsers.Sort(Comparisons.CompareFolderBrowsersByNameAsc);
                        break;
                    }
                case CustomConstants.VFBSortCriteria.Date:
                    {
                        if (order == CustomConstants.SortOrder.Descending) 
                            FolderBrowsers.Sort(Comparisons.CompareFolderBrowsersByDateDes);
                        else
                            FolderBrowsers.Sort(Comparisons.CompareFolderBrowsersByDateAsc);
                        break;
                    }
            }

            // re-order the VFBs into the panel
            panelFolders.SuspendLayout();
            // Only browsers whose parent is the panel are counted, so their child indices follow
            // list order. For example, list [A, B outside the panel, C] gives A index 0 and C
            // index 1.
            int validCount = 0;
            for (int i = 0; i < FolderBrowsers.Count; i++)
            {
                VideoFolderBrowser vfb = FolderBrowsers[i];
                if (vfb.Parent == panelFolders)
                {
                    panelFolders.Controls.SetChildIndex(vfb, validCount);
                    validCount++;
                }
            }
            panelFolders.ResumeLayout();

            // Browsers are placed by Top values, so this restack is what actually moves them on
            // screen into the new order.
            RepositionFolderBrowsers();
        }

        /// <summary>
        /// Remove a folder from the browser container
        /// </summary>
        public void RemoveFolder(EventFolder eventFolder)
        {
            // An unknown folder is ignored, but the restack below still runs.
            VideoFolderBrowser vfb = FindFolderBrowser(eventFolder);
            if (vfb != null)
            {
                // The bitmap workers take the same lock, so none is at work on the browser
                // while it goes.
                lock (FolderBrowsers)
                {
                    FolderBrowsers.Remove(vfb);
                    vfb.Dispose();
                }
            }
            // Passing true keeps the browser at the top edge where it is, rather than jumping the
            // view.
            RepositionFolderBrowsers(true);
        }

        /// <summary>
        /// Removes all our VideoFolderBrowsers from the panel
        /// </summary>
        public void ClearFolders()
        {
            // The snapshot keeps the browsers available for disposal after the list has been
            // cleared.
            VideoFolderBrowser[] vfbs = this.FolderBrowsers.ToArray();
            // The list is emptied before disposing, so anything reading FolderBrowsers during
            // disposal sees it empty; the bitmap workers wait for both under the same lock.
            lock (this.FolderBrowsers)
            {
                this.FolderBrowsers.Clear();

                for (int i = 0; i < vfbs.Length; i++)
                {
                    VideoFolderBrowser vfb = vfbs[i];
                    if (vfb != null) vfb.Dispose();
                }
            }
        }

        /// <summary>
        /// Clears all VideoFolderBrowser's video selections and remove focus (but keeps FocusedItemIndex on the last one)
        /// </summary>
        public void ClearAllSelectionsAndFocus()
        {
            foreach (VideoFolderBrowser vfb in FolderBrowsers)
                vfb.ClearAllSelectionsAndFocus();
        }

        /// <summary>
        /// Returns the index inside the FolderBrowsers list of an EventFolder, or -1 if it does not belong to our collection
        /// </summary>
        public int FindFolderIndex(EventFolder eventFolder)
        {
            // A linear scan that returns the first match by Equals. It returns -1 when the list is
            // empty or nothing matches.
            int existsIndex = -1;
            for (int i = 0; i < FolderBrowsers.Count; i++)
            {
                if (FolderBrowsers[i].EventFolder.Equals(eventFolder))
                {
                    existsIndex = i;
                    break;
                }
            }

            return existsIndex;
        }

        /// <summary>
        /// Returns the VideoFolderBrowser instance that corresponds to an EventFolder or null if the folder was not found
        /// </summary>
        public VideoFolderBrowser FindFolderBrowser(EventFolder eventFolder)
        {
            int existsIndex = FindFolderIndex(eventFolder);
            if (existsIndex != -1)
                return FolderBrowsers[existsIndex];
            else
                return null;
        }

        /// <summary>
        /// Returns the VideoFolderBrowser instance that contains a specific VideoEntry or null if it was not found
        /// </summary>
        public VideoFolderBrowser FindFolderBrowser(VideoEntry videoEntry)
        {
            // Returns the first browser, in list order, whose list view holds the entry.
            foreach (VideoFolderBrowser vfb in this.FolderBrowsers)
            {
                ListViewItem lvi = vfb.FindVideoEntry(videoEntry);
                if (lvi != null)
                    return vfb;
            }
            return null;
        }

        #region Thumb size
        /// <summary>
        /// Default thumb size of 128 by 96, used by every browser added before it changes.
        /// </summary>
        private Size _thumbSize = new Size(128, 96);
        /// <summary>
        /// Get or set the thumb size of the video browser
        /// This propagates the size to the folders held in the container
        /// </summary>
        public Size ThumbSize
        {
            get { return _thumbSize; }
            set
            {
                _thumbSize = value;
                // Scroll steps follow the thumb height with integer division. At height 96,
                // SmallChange is 16 and LargeChange is 48.
                carmelVScrollBar.SmallChange = ThumbSize.Height / 6;
                carmelVScrollBar.LargeChange = ThumbSize.Height / 2;
                panelFolders.SuspendLayout();
                foreach (VideoFolderBrowser vfb in FolderBrowsers)
                {
                    if (vfb.ThumbSize != value)
                        vfb.ThumbSize = value;
                }
                panelFolders.ResumeLayout();

                // Heights change with thumb size, so the restack keeps the top visible browser
                // anchored.
                RepositionFolderBrowsers(true);
            }
        }
        #endregion

        /// <summary>
        /// Turned on while the scroll bar is moving and off when it stops. Setting the same value
        /// again does nothing.
        /// </summary>
        private bool _wireframeThumbs = false;
        public bool WireframeThumbs
        {
            get { return _wireframeThumbs; }
            set
            {
                if (_wireframeThumbs != value)
                {
                    _wireframeThumbs = value;
                    foreach (VideoFolderBrowser vfb in FolderBrowsers)
                        vfb.WireframeThumbs = value;
                }
            }
        }

        /// <summary>
        /// Each browser changes state with its own layout suspended. One restack afterwards
        /// replaces a restack per browser.
        /// </summary>
        internal void ExpandAll()
        {
            panelFolders.SuspendLayout();
            foreach (VideoFolderBrowser vfb in FolderBrowsers)
            {
                vfb.SuspendLayout();
                vfb.FastExpanded = true;
                vfb.ResumeLayout(false);
            }
            panelFolders.ResumeLayout(false);
            RepositionFolderBrowsers();
        }

        internal void CollapseAll()
        {
            panelFolders.SuspendLayout();
            foreach (VideoFolderBrowser vfb in FolderBrowsers)
            {
                vfb.SuspendLayout();
                vfb.FastExpanded = false;
                vfb.ResumeLayout(false);
            }
            panelFolders.ResumeLayout();
            RepositionFolderBrowsers();
        }

        #region event handling
        private void carmelVScrollBar_ScrollingBegin(object sender, EventArgs e)
        {
            // Thumbs are drawn as wireframes while scrolling is in progress.
            WireframeThumbs = true;
        }

        private void carmelVScrollBar_ScrollingEnd(object sender, EventArgs e)
        {
            WireframeThumbs = false;
        }

        /// <summary>
        /// The back skin grows with the panel but never shrinks. The anchored restack runs only
        /// when the parent is visible and the layout event concerns the panel itself, not one of
        /// its child browsers.
        /// </summary>
        private void panelFolders_Layout(object sender, LayoutEventArgs e)
        {
            // mise a jour du FHSkinBack
            if ((FHSkinBack != null) && (FHSkinBack.headerWidth < panelFolders.Width))
                FHSkinBack.Resize(panelFolders.Width);
            if ((this.Parent != null) && (this.Parent.Visible) && (ReferenceEquals(e.AffectedControl, panelFolders)))
                RepositionFolderBrowsers(true);
        }

        void panelFolders_PanelScrolling(object sender, PanelScrollingEventArgs e)
        {
            if (e.offset != 0)
                RepositionFolderBrowsers();
        }


        #region Contextual menu for video rename
        /// <summary>
        /// The menu opens only when the selected browser has a right-clicked thumb and exactly one
        /// selected item.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (_selectedFolderBrowser == null)
            {
                e.Cancel = true;
                return;
            }
            e.Cancel = (((_selectedFolderBrowser.listView.RMouseUpThumbIndex == -1) || (_selectedFolderBrowser.listView.SelectedItems.Count != 1)));
            if (!e.Cancel)
            {
                // Removing from the gallery is offered only for folders whose event type is
                // Imported.
                RemoveGalleryMenuItem.Visible = (_selectedFolderBrowser.EventFolder.Entry.eventType == EventEntry.Type.Imported);

                // The main form is looked up by its form name in Application.OpenForms.
                MainForm mainForm = Application.OpenForms["MainForm"] as MainForm;
                ResetEnhMenuItem.Text = mainForm.GetResetSettingsLocalizedText();

                bool enableEnhanceMenu;
                int selIndex = _selectedFolderBrowser.listView.FocusedItemIndex;
                // Enhance, reset, share and rename are enabled only when the focused index is
                // within range and that item is selected.
                if ((selIndex < 0) || (selIndex >= _selectedFolderBrowser.listView.Items.Count))
                    enableEnhanceMenu = false;
                else
                    enableEnhanceMenu = _selectedFolderBrowser.listView.Items[selIndex].Selected;
                enhanceMenuItem.Enabled = enableEnhanceMenu;
                ResetEnhMenuItem.Enabled = enableEnhanceMenu;

                shareMenuItem.Enabled = enableEnhanceMenu;

                renameMenuItem.Enabled = enableEnhanceMenu && (mainForm.ActiveTab == MainForm.Tabs.Organize);

                // contextMenuIsOpenedFromPlayer is set for one opening only. It is read here,
                // copied for renaming, and then cleared.
                locateInGalleryToolStripMenuItem.Visible = contextMenuIsOpenedFromPlayer;
                locateInGalleryBeforeRenaming = contextMenuIsOpenedFromPlayer;
                contextMenuIsOpenedFromPlayer = false;
            }
        }
        /// <summary>
        /// Set by the caller before the menu is shown. Opening resets it.
        /// </summary>
        public bool contextMenuIsOpenedFromPlayer = false;
        /// <summary>
        /// Set during Opening. renameMenuItem_Click clears it after it first scrolls the gallery to
        /// the video.
        /// </summary>
        bool locateInGalleryBeforeRenaming = false;

        #region Properties

        /// <summary>
        /// With SEE_MASK_INVOKEIDLIST, the properties verb opens the shell properties dialog for
        /// the source file. It requires exactly one selected item, whose Tag holds its VideoEntry.
        /// </summary>
        private void propertiesMenuItem_Click(object sender, EventArgs e)
        {
            if (_selectedFolderBrowser == null)
                return;
            VideoListView listView = _selectedFolderBrowser.listView;
            if (listView.SelectedItems.Count != 1)
                return;
            VideoEntry video = (VideoEntry)(listView.SelectedItems[0].Tag);

            Win32API.SHELLEXECUTEINFO sei = new Win32API.SHELLEXECUTEINFO();
            sei.cbSize = Marshal.SizeOf(sei);
            sei.fMask = Win32API.SEE_MASK_INVOKEIDLIST;
            sei.hwnd = Handle.ToInt32();
            sei.lpVerb = "properties";
            sei.lpFile = video.sourceVideoName;
            sei.lpParameters = "";
            sei.hInstApp = 0;
            Win32API.ShellExecuteEx(sei);
        }

        private void enhanceMenuItem_Click(object sender, EventArgs e)
        {
            MainForm mainForm = Application.OpenForms["MainForm"] as MainForm;
            // Only switches the main form's tab; the selection stays in this browser.
            mainForm.ShowTab(MainForm.Tabs.Enhance);
        }

        private void shareMenuItem_Click(object sender, EventArgs e)
        {
            MainForm mainForm = Application.OpenForms["MainForm"] as MainForm;
            mainForm.ShowTab(MainForm.Tabs.Share);
        }



        #endregion

        #region Rename

        /// <summary>
        /// When the menu was opened from the player, the gallery is scrolled to the video before
        /// the rename starts.
        /// </summary>
        private void renameMenuItem_Click(object sender, EventArgs e)
        {
            if (_selectedFolderBrowser == null)
                return;
            if (locateInGalleryBeforeRenaming)
            {
                locateInGalleryToolStripMenuItem_Click(sender, e);
                locateInGalleryBeforeRenaming = false;
            }
            _selectedFolderBrowser.RenameSelectedVideo();
        }

        #endregion

        #region delete file

        private void deleteMenuItem_Click(object sender, EventArgs e)
        {
            DeleteSelectedVideo();
        }

        /// <summary>
        /// Raises DeleteClicked with this control as sender and the selected folder browser as the
        /// argument. Removing the file is left to the subscribers. Nothing is raised when no
        /// browser is selected.
        /// </summary>
        public void DeleteSelectedVideo()
        {
            if (_selectedFolderBrowser == null)
                return;
            if (DeleteClicked != null)
                DeleteClicked(this, new VideoFolderEventArgs(_selectedFolderBrowser));
        }

        #endregion

        #region Localization

        private void locateMenuItem_Click(object sender, EventArgs e)
        {
            if (_selectedFolderBrowser == null)
                return;
            VideoListView listView = _selectedFolderBrowser.listView;
            if (listView.SelectedItems.Count != 1)
                return;
            VideoEntry video = (VideoEntry)(listView.SelectedItems[0].Tag);
            System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
            startInfo.FileName = "explorer.exe";
            // Explorer's /n and /select switches open a new window with the file highlighted. The
            // quotes keep paths that contain spaces together.
            startInfo.Arguments = "/n, /select, \"" + video.sourceVideoName + "\"";
            System.Diagnostics.Process.Start(startInfo);
        }

        #endregion

        #endregion
        #endregion
        #region BackgroundWorkerCache

        /// <summary>
        /// Non-null from StartCaching until the run completes.
        /// </summary>
        System.ComponentModel.BackgroundWorker backgroundWorkerCache;

        /// <summary>
        /// A new worker is created on every call. The same call enables the timer that reveals
        /// hidden browsers.
        /// </summary>
        internal void StartCaching()
        {
            backgroundWorkerCache = new System.ComponentModel.BackgroundWorker();
            backgroundWorkerCache.WorkerSupportsCancellation = true;
            backgroundWorkerCache.DoWork += backgroundWorkerCache_DoWork;
            backgroundWorkerCache.RunWorkerCompleted += backgroundWorkerCache_RunWorkerCompleted;
            backgroundWorkerCache.RunWorkerAsync();

            timerVisibility.Enabled = true;
        }

        void backgroundWorkerCache_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            backgroundWorkerCache.Dispose();
            backgroundWorkerCache = null;
        }
        void backgroundWorkerCache_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Runs on a worker thread. Any exception, such as one from the list changing during
            // the loop, ends caching silently. A listed browser is never disposed under the lock.
            try
            {
                for (int i = 0; i < FolderBrowsers.Count; i++)
                    lock (FolderBrowsers)
                        FolderBrowsers[i].CacheThumbs();
            }
            catch
            {
            }
        }
        #endregion
        /// <summary>
        /// Simulate an asynchronous loading by making browsers visible one by one
        /// </summary>
        private void timerVisibility_Tick(object sender, EventArgs e)
        {
            // Reveals the first hidden browser on each 200 ms tick and stops the timer once none
            // is hidden. Five hidden browsers take five ticks, and the sixth tick disables the
            // timer.
            for (int i = 0; i < FolderBrowsers.Count; i++)
            {
                if (!FolderBrowsers[i].Visible)
                {
                    FolderBrowsers[i].Visible = true;
                    return;
                }
            }
            timerVisibility.Enabled = false;
        }

        #region ManageMemBmp

        /// <summary>
        /// Non-null while a bitmap run is pending or running. IsBusy decides whether a new request
        /// starts a run or waits.
        /// </summary>
        System.ComponentModel.BackgroundWorker backgroundWorkerManageMemBmp;
        /// <summary>
        /// Records that a pass over all browsers was asked for while a run was busy.
        /// </summary>
        bool ManageMemBmpForAllVFBsSkipped = false;

        /// <summary>
        /// Holds the distinct, valid browsers that asked for bitmap work while a run was busy.
        /// </summary>
        List<Object> ManageMemBmpWaitingList = new List<Object>();

        internal void ManageMemBmp()
        {
            ManageMemBmp(null);
        }

        /// <summary>
        /// When busy, a null request only sets the skipped flag, and a browser is queued once if it
        /// is a valid VideoFolderBrowser; anything else is dropped. When idle, a new worker runs
        /// with the request as its argument.
        /// </summary>
        internal void ManageMemBmp(Object affected)
        {

            if ((backgroundWorkerManageMemBmp != null) && backgroundWorkerManageMemBmp.IsBusy)
            {
                if (affected == null)
                {
                    ManageMemBmpForAllVFBsSkipped = true;
                    return;
                }

                if (ManageMemBmpWaitingList.IndexOf(affected) == -1 && affected is VideoFolderBrowser && (affected as VideoFolderBrowser).Valid)
                    ManageMemBmpWaitingList.Add(affected);

                return;
            }

            backgroundWorkerManageMemBmp = new System.ComponentModel.BackgroundWorker();
            backgroundWorkerManageMemBmp.WorkerSupportsCancellation = true;
            backgroundWorkerManageMemBmp.DoWork += backgroundWorkerManageMemBmp_DoWork;
            backgroundWorkerManageMemBmp.RunWorkerCompleted += backgroundWorkerManageMemBmp_RunWorkerCompleted;
            backgroundWorkerManageMemBmp.RunWorkerAsync(affected); // affected passed as argument
        }

        void backgroundWorkerManageMemBmp_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            backgroundWorkerManageMemBmp.Dispose();
            backgroundWorkerManageMemBmp = null;

            // A non-null Result is the single browser just processed, so it is repainted and
            // dropped from the queue. A run that failed has no Result, and its browser stays
            // queued.
            if ((e.Error == null) && (e.Result != null))
            {
                VideoFolderBrowser vfbAffected = e.Result as VideoFolderBrowser;
                vfbAffected.listView.Invalidate();
                ManageMemBmpWaitingList.Remove(e.Result);
            }

            // The next queued browser to run is the first one that is VirtualVisible, or index 0
            // if none is. It stays queued until its own completion removes it.
            if (ManageMemBmpWaitingList.Count > 0)
            {
                int first = 0;
                for (int i = 0; i < ManageMemBmpWaitingList.Count; i++)
                {
                    if ((ManageMemBmpWaitingList[i] as VideoFolderBrowser).VirtualVisible)
                    {
                        first = i;
                        break;
                    }
                }

                ManageMemBmp(ManageMemBmpWaitingList[first]);
            }

            // A deferred full pass runs only after the queue has drained. While a single run is in
            // progress its browser is still queued, so the full pass waits for that run to finish.
            if (ManageMemBmpForAllVFBsSkipped && (ManageMemBmpWaitingList.Count == 0))
            {
                ManageMemBmpForAllVFBsSkipped = false;
                ManageMemBmp();
            }
        }

        /// <summary>
        /// Runs on the bitmap worker, under the lock that RemoveFolder and ClearFolders hold while
        /// they dispose: a browser disposed by then is skipped.
        /// </summary>
        void ManageMemBitmapUnlessDisposed(VideoFolderBrowser vfb)
        {
            lock (FolderBrowsers)
                if (!vfb.IsDisposed)
                    vfb.ManageMemBitmap();
        }

        /// <summary>
        /// A null argument means a pass over all browsers, led by the scroll bar's direction. Right
        /// walks forward and Left walks backward, repeating while that direction lasts. None
        /// handles every valid browser once. Indices are rechecked and reads are wrapped in try
        /// blocks, because the UI thread can change the list meanwhile.
        /// </summary>
        void backgroundWorkerManageMemBmp_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            if (e.Argument == null)
            {

                int from = 0;

                while (carmelVScrollBar.ScrollDirection == CarmelVScrollBar.ScrollingDirection.Right)
                {

                    if (FolderBrowsers.Count == 0)
                        break;

                    for (int i = from; i < FolderBrowsers.Count; i++)
                    {
                        if (i >= FolderBrowsers.Count)
                            break;

                        VideoFolderBrowser vfb = null;
                        try
                        {
                            vfb = FolderBrowsers[i];
                        }
                        catch { break; }

                        if (vfb != null)
                        {
                            // Invalid browsers and browsers entirely above the view are skipped.
                            // from moves to the skipped index, so the next round starts there
                            // instead of at 0.
                            if (!vfb.Valid || vfb.Bottom < 0)
                            {
                                from = i;
                                continue;
                            }
                            ManageMemBitmapUnlessDisposed(vfb);
                        }

                        if (carmelVScrollBar.ScrollDirection != CarmelVScrollBar.ScrollingDirection.Right)
                            break;
                    }
                }

                // The backward walk starts from the end of the list.
                from = FolderBrowsers.Count - 1;
                while (carmelVScrollBar.ScrollDirection == CarmelVScrollBar.ScrollingDirection.Left)
                {
                    if (FolderBrowsers.Count == 0)
                        break;

                    for (int i = from - 1; i >= 0; i--)
                    {
                        // If the list has shrunk, the index is clamped back to its new end.
                        if (i >= FolderBrowsers.Count)
                        {
                            i = FolderBrowsers.Count - 1;
                            from = FolderBrowsers.Count - 1;
                        }


                        VideoFolderBrowser vfb = null;
                        try
                        {
                            vfb = FolderBrowsers[i];

                        }
                        catch
                        {
                            // A failed read resets both indices to the end. vfb stays null, so
                            // this step does no work.
                            i = FolderBrowsers.Count - 1;
                            from = FolderBrowsers.Count - 1;
                        }

                        if (vfb != null)
                        {
                            // Invalid browsers and browsers starting below the control are skipped
                            // in the backward walk.
                            if (!vfb.Valid || vfb.Top > this.Height)
                            {
                                from = i;
                                continue;
                            }
                            ManageMemBitmapUnlessDisposed(vfb);
                        }
                        if (carmelVScrollBar.ScrollDirection != CarmelVScrollBar.ScrollingDirection.Left)
                            break;
                    }
                }

                if (carmelVScrollBar.ScrollDirection == CarmelVScrollBar.ScrollingDirection.None)
                {
                    // implement ManageMemBmp in a dedicated bkworker
                    int j = FolderBrowsers.Count; // using a const here in loop-test speeds a bit up
                    for (int i = 0; i < j; i++)
                    {

                        if (i >= FolderBrowsers.Count)
                            break;

                        VideoFolderBrowser vfb = null;
                        try
                        {
                            vfb = FolderBrowsers[i];
                        }
                        catch { break; }

                        if (vfb != null)
                            if (vfb.Valid)
                                ManageMemBitmapUnlessDisposed(vfb);
                    }
                }

            }
            else // BKWORKER started for a single affected browser
                ManageMemBitmapUnlessDisposed(e.Argument as VideoFolderBrowser);

            // The result is the argument, so completion can tell which single browser to repaint
            // and remove from the queue. A full pass returns null.
            e.Result = e.Argument;
        }


        #endregion

        /// <summary>
        /// The menu item is passed as sender, whereas DeleteSelectedVideo passes this control.
        /// </summary>
        private void RemoveGalleryMenuItem_Click(object sender, EventArgs e)
        {
            if (_selectedFolderBrowser == null)
                return;
            if (RemoveGalleryClicked != null)
                RemoveGalleryClicked(sender, new VideoFolderEventArgs(_selectedFolderBrowser));
        }

        private void ResetEnhMenuItem_Click(object sender, EventArgs e)
        {
            MainForm mainForm = Application.OpenForms["MainForm"] as MainForm;
            mainForm.ResetSettings();
        }

        private void OpenWithMenuItem_Click(object sender, EventArgs e)
        {
            if (_selectedFolderBrowser == null)
                return;
            VideoListView listView = _selectedFolderBrowser.listView;
            if (listView.SelectedItems.Count != 1)
                return;
            VideoEntry video = (VideoEntry)(listView.SelectedItems[0].Tag);
            Win32API.SHELLEXECUTEINFO sei = new Win32API.SHELLEXECUTEINFO();
            sei.cbSize = Marshal.SizeOf(sei);
            sei.fMask = Win32API.SEE_MASK_INVOKEIDLIST;
            sei.hwnd = Handle.ToInt32();
            // The openas verb shows the shell's Open With dialog for the file. nShow 1 is
            // SW_SHOWNORMAL.
            sei.lpVerb = "openas";
            sei.lpFile = video.sourceVideoName;
            sei.nShow = 1;
            sei.hInstApp = 0;
            Win32API.ShellExecuteEx(sei);
        }

        /// <summary>
        /// Any mouse button pressed on the scroll bar is reported as the start of a drag, with this
        /// control as sender.
        /// </summary>
        private void carmelVScrollBar_MouseDown(object sender, MouseEventArgs e)
        {
            if (ScrollBarDragBegins != null)
                ScrollBarDragBegins(this, new EventArgs());
        }

        private void carmelVScrollBar_MouseUp(object sender, MouseEventArgs e)
        {
            if (ScrollBarDragEnds != null)
                ScrollBarDragEnds(this, new EventArgs());
        }

        #region Locate

        /// <summary>
        /// Scrolls the workspace's video browser to this control's selected browser, using its
        /// offset from the first browser. If the focused thumb lies below the view height minus one
        /// thumb height, its Top is added as well. For example, Top 500 against -200 gives 700;
        /// with view height 600 and thumb height 96, a thumb Top of 550 is above 504, so val
        /// becomes 1250.
        /// </summary>
        private void locateInGalleryToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BrowseWorkspace browseWorkspace = Application.OpenForms["BrowseWorkspace"] as BrowseWorkspace;
            VideoFolderBrowser selectedVFB = SelectedFolderBrowser;
            int val = selectedVFB.Top - browseWorkspace.videoBrowser.FolderBrowsers[0].Top;
            int itemFocusedBoundsTop = selectedVFB.listView.FocusedItemBounds.Top;
            if (itemFocusedBoundsTop > browseWorkspace.videoBrowser.Height - browseWorkspace.videoBrowser.ThumbSize.Height)
                val += itemFocusedBoundsTop;
            browseWorkspace.videoBrowser.carmelVScrollBar.Value = val;

            selectedVFB.Invalidate();

            MainForm mainform = Application.OpenForms["MainForm"] as MainForm;
            if (mainform.ActiveTab != MainForm.Tabs.Organize)
                mainform.ShowTab(MainForm.Tabs.Organize);
        }
        #endregion

    }
}
