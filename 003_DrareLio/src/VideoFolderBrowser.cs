/*
 * Shows one EventFolder's videos as a thumbnail list under a header and turns header and list
 * activity into events. RefreshBrowser rebuilds the list from the folder and SearchString and then
 * resizes the control. CacheThumbs, usually on a pool thread, loads the thumbnail images and then
 * calls ManageMemBitmap, which makes or frees the per-size memory bitmaps depending on whether the
 * control is in view and unfolded. OnThumbsMissing raises ThumbsAreMissing once, until
 * ManageMemBitmap clears its flag. Renaming edits the file name in a TextBox laid over the thumb.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using TalvaTia;
using DrareLio.Browse;

namespace DrareLio
{
    public delegate void VideoSelectedEventHandler(object sender, VideoSelectedEventArgs e);
    public delegate void VideoFolderEventHandler(object sender, VideoFolderEventArgs e);

    /// <summary>
    /// The thumbnails of the videos of one EventFolder under a header with the folder's title and
    /// its Enhance and Save items. The VideoBrowser stacks one per folder, sets their width and
    /// places them; a collapsed browser shows its header only.
    /// </summary>
    public class VideoFolderBrowser : UserControl
    {
        #region Events
        public event VideoSelectedEventHandler VideoSelected;
        public event VideoFolderEventHandler AutoEnhanceClicked;
        public event VideoFolderEventHandler SaveClicked;
        public event EventHandler VideoDoubleClicked;
        public event EventHandler ExpandedChanged;
        public event EventHandler VideoRenamed;
        /// <summary>
        /// Thumbs were painted without their memory bitmaps: ManageMemBitmap should run.
        /// </summary>
        public event EventHandler ThumbsAreMissing;
        #endregion

        public VideoListView listView;
        public VideoFolderBrowserHeader videoFolderHeader;
        public ContextMenuStrip thumbsContextMenu;
        public VideoBrowser parentBrowser;

        /// <summary>
        /// An empty value matches every video. Matching is a case-insensitive substring test on the
        /// file name or the folder title, and it applies at the next RefreshBrowser.
        /// </summary>
        public string SearchString = "";
        public WireframeThumbsMode WireframeMode = WireframeThumbsMode.StretchedImage;
        public bool AlwaysDrawFromFile;

        private EventFolder _eventFolder;
        private ThumbImages _thumbImages = new ThumbImages();
        /// <summary>
        /// The size at which memory bitmaps are made.
        /// </summary>
        private Size _thumbSize = new Size(128, 96);
        private bool _expanded = true;
        private bool _selected;
        private bool _wireframeThumbs;
        /// <summary>
        /// ThumbsAreMissing was raised and ManageMemBitmap has not served it yet.
        /// </summary>
        private volatile bool _thumbsRequested;
        /// <summary>
        /// The in-place rename editor; it is null whenever no rename is open.
        /// </summary>
        private TextBox _renameBox;

        public VideoFolderBrowser(EventFolder eventFolder)
        {
            _eventFolder = eventFolder;
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            videoFolderHeader = new VideoFolderBrowserHeader(this);
            // The arrow goes through Expanded, so it gets both the animation and ExpandedChanged.
            videoFolderHeader.ArrowClicked += delegate { Expanded = !Expanded; };
            videoFolderHeader.EnhanceClicked += delegate
            {
                if (AutoEnhanceClicked != null)
                    AutoEnhanceClicked(this, new VideoFolderEventArgs(this));
            };
            videoFolderHeader.SaveClicked += delegate
            {
                if (SaveClicked != null)
                    SaveClicked(this, new VideoFolderEventArgs(this));
            };
            // Wheel turns over the header are raised as this control's own MouseWheel, so
            // listeners get one source whether the pointer is on the header or on the list.
            videoFolderHeader.MouseWheel += delegate(object sender, MouseEventArgs e) { DoMouseWheel(e); };

            listView = new VideoListView(this);

            Controls.Add(listView);
            Controls.Add(videoFolderHeader);
        }

        #region State

        public EventFolder EventFolder
        {
            get { return _eventFolder; }
        }

        public ThumbImages ThumbImages
        {
            get { return _thumbImages; }
        }

        public List<ListViewItem> SelectedItems
        {
            get { return listView.SelectedItems; }
        }

        /// <summary>
        /// The browser lists videos (with the current search); the VideoBrowser stacks only these.
        /// </summary>
        public bool Valid
        {
            // Counts the items after filtering. A folder whose videos all lack thumbnails or miss
            // the search is not valid.
            get { return listView.Items.Count > 0; }
        }

        /// <summary>
        /// Valid and placed within the view of the panel, even while still hidden.
        /// </summary>
        public bool VirtualVisible
        {
            get
            {
                Control parent = Parent;
                // Uses the parent's coordinates and ignores Visible. For a parent 600 high, a
                // browser with Top -300 and Height 400 has Bottom 100 and counts as in view; one
                // with Top 600 does not.
                return parent != null && Valid && Bottom > 0 && Top < parent.Height;
            }
        }

        public bool Selected
        {
            get { return _selected; }
            set
            {
                if (_selected == value)
                    return;
                _selected = value;
                videoFolderHeader.Invalidate();
            }
        }

        public Size ThumbSize
        {
            get { return _thumbSize; }
            set
            {
                _thumbSize = value;
                // Only repaints; memory bitmaps already made at the old size are not rebuilt here.
                listView.Invalidate();
            }
        }

        /// <summary>
        /// Unfolds or folds the thumbnails with the arrow's animation; the VideoBrowser then
        /// places the browsers again (ExpandedChanged).
        /// </summary>
        public bool Expanded
        {
            get { return _expanded; }
            set
            {
                if (_expanded == value)
                    return;
                _expanded = value;
                // The true argument animates the arrow.
                videoFolderHeader.SetExpanded(value, true);
                // The size is set before ExpandedChanged, so the handler reads the new height when
                // it places the browsers.
                UpdateSize();
                if (ExpandedChanged != null)
                    ExpandedChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Expanded without animation nor ExpandedChanged: the caller places the browsers once
        /// all are set.
        /// </summary>
        public bool FastExpanded
        {
            get { return _expanded; }
            set
            {
                // There is no equality check and the height is not changed here; the size follows
                // only when UpdateSize runs.
                _expanded = value;
                videoFolderHeader.SetExpanded(value, false);
            }
        }

        public bool WireframeThumbs
        {
            get { return _wireframeThumbs; }
            set
            {
                if (_wireframeThumbs == value)
                    return;
                _wireframeThumbs = value;
                listView.Invalidate();
            }
        }

        #endregion

        #region Layout

        public int CalculateNewHeight(int width)
        {
            int height = videoFolderHeader.Height;
            // With a 30-pixel header and a 200-pixel list, the height is 230 when unfolded and 30
            // when folded.
            if (_expanded)
                height += listView.CalculateHeight(width, listView.Items.Count);
            return height;
        }

        /// <summary>
        /// Takes the width of the panel and the height of what the browser shows.
        /// </summary>
        public void UpdateSize()
        {
            // Without a parent the control keeps its own width.
            int width = (Parent != null) ? Parent.ClientRectangle.Width : Width;
            Size = new Size(width, CalculateNewHeight(width));
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            videoFolderHeader.SetBounds(0, 0, Width, VideoFolderBrowserHeader.HeaderHeight);
            // Math.Max keeps the list height from going negative when the control is shorter than
            // the header; when folded the list gets 0.
            listView.SetBounds(0, videoFolderHeader.Height, Width, Math.Max(0, Height - videoFolderHeader.Height));
            listView.Visible = _expanded;
        }

        #endregion

        #region Data

        public void RefreshBrowser(EventFolder eventFolder)
        {
            _eventFolder = eventFolder;
            RefreshBrowser();
        }

        /// <summary>
        /// Lists the folder's videos that have a thumbnail and match SearchString (by file name or
        /// folder title), by file name. Selected videos stay selected, the focused one focused.
        /// </summary>
        public void RefreshBrowser()
        {
            // Any open editor is closed first, because its ListViewItem is about to be replaced.
            CancelRename();
            List<VideoEntry> selected = new List<VideoEntry>();
            // Selection is remembered by VideoEntry, since every ListViewItem is rebuilt below.
            foreach (ListViewItem item in listView.SelectedItems)
                selected.Add((VideoEntry)item.Tag);
            // A FocusedItemIndex of -1, or one past the end of the old list, gives no focused
            // entry.
            VideoEntry focused = (listView.FocusedItemIndex >= 0 && listView.FocusedItemIndex < listView.Items.Count)
                ? (VideoEntry)listView.Items[listView.FocusedItemIndex].Tag : null;

            // A title hit admits every video of the folder, and an empty search admits all of
            // them.
            bool titleMatches = SearchString == "" || _eventFolder.Title.IndexOf(SearchString, StringComparison.InvariantCultureIgnoreCase) >= 0;
            List<VideoEntry> videos = new List<VideoEntry>();
            // Iterates a copy, so a change to Videos during the loop does not break the
            // enumeration.
            foreach (VideoEntry video in _eventFolder.Videos.ToArray())
            {
                // A video without a thumbnail name is never listed, even when it matches.
                if (video.thumbName == "")
                    continue;
                // With the title not matching, the search "beach" still admits "Beach Day.avi",
                // since case is ignored.
                if (titleMatches || Path.GetFileName(video.sourceVideoName).IndexOf(SearchString, StringComparison.InvariantCultureIgnoreCase) >= 0)
                    videos.Add(video);
            }
            videos.Sort(delegate(VideoEntry a, VideoEntry b)
            {
                // Sorts by file name only, ignoring the directory and case: "a.avi" comes before
                // "B.avi".
                return string.Compare(Path.GetFileName(a.sourceVideoName), Path.GetFileName(b.sourceVideoName), StringComparison.CurrentCultureIgnoreCase);
            });

            List<ListViewItem> items = new List<ListViewItem>();
            List<ListViewItem> selectedItems = new List<ListViewItem>();
            int focusedIndex = -1;
            foreach (VideoEntry video in videos)
            {
                ListViewItem item = new ListViewItem(Path.GetFileName(video.sourceVideoName));
                item.Tag = video;
                // A video that dropped out of the filter is simply absent, so its selection is
                // lost.
                if (selected.Contains(video))
                {
                    item.Selected = true;
                    selectedItems.Add(item);
                }
                // The index in the new list; it stays -1 when the focused video is no longer
                // listed.
                if (video == focused)
                    focusedIndex = items.Count;
                items.Add(item);
            }
            listView.Items = items;
            listView.SelectedItems = selectedItems;
            listView.FocusedItemIndex = focusedIndex;
            // CacheThumbs stamps ThumbImages with a checksum computed the same way, so equal
            // values mean the cache was built for this list.
            listView.checksumVideoNames = VideoListView.Checksum(items);

            // The item count changed, so the height has to follow.
            UpdateSize();
            UpdateHeader();
            listView.Invalidate();
        }

        public ListViewItem FindVideoEntry(VideoEntry videoEntry)
        {
            foreach (ListViewItem item in listView.Items)
            {
                // Tag is typed object, so == compares references and only the same VideoEntry
                // instance matches.
                if (item.Tag == videoEntry)
                    return item;
            }
            return null;
        }

        /// <summary>
        /// Clears the selection; FocusedItemIndex stays on the last focused thumb.
        /// </summary>
        public void ClearAllSelectionsAndFocus()
        {
            listView.ClearSelection();
            // Focus moves to the header only when the list had it, so focus elsewhere is not
            // taken.
            if (listView.Focused)
                videoFolderHeader.Focus();
        }

        public void UpdateHeader()
        {
            videoFolderHeader.Invalidate();
        }

        #endregion

        #region Thumbnails

        /// <summary>
        /// Reads the thumbnails of every listed video (worker thread) and marks them cached with
        /// the checksum of the list.
        /// </summary>
        public void CacheThumbs()
        {
            List<ListViewItem> items = listView.Items;
            List<string> names = new List<string>();
            foreach (ListViewItem item in items)
            {
                string thumbName = ((VideoEntry)item.Tag).thumbName;
                names.Add(thumbName);
                // Called only to load the image into the cache; its result is not used.
                _thumbImages.GetImage(thumbName);
            }
            // Keep receives exactly the names of the listed videos.
            _thumbImages.Keep(names);
            _thumbImages.checksumVideoNames = VideoListView.Checksum(items);
            // Bitmaps are made right after loading if the browser is in view and unfolded.
            ManageMemBitmap();
        }

        public void CacheThumbsAsync()
        {
            // Exceptions are swallowed here because an unhandled exception on a pool thread ends
            // the process.
            ThreadPool.QueueUserWorkItem(delegate
            {
                try
                {
                    CacheThumbs();
                }
                catch (Exception)
                {
                }
            });
        }

        /// <summary>
        /// While the browser is in the view and unfolded, makes the memory bitmaps of its thumbs
        /// at the thumb size; otherwise frees them. Runs on worker threads.
        /// </summary>
        public void ManageMemBitmap()
        {
            bool changed = false;
            // A browser that is in view but folded also takes the freeing branch.
            if (VirtualVisible && _expanded)
            {
                foreach (ListViewItem item in listView.Items)
                    changed |= _thumbImages.MakeMemBitmap(((VideoEntry)item.Tag).thumbName, _thumbSize);
                // Clearing the flag lets a later paint with missing thumbs raise ThumbsAreMissing
                // again.
                _thumbsRequested = false;
            }
            else
                changed = _thumbImages.FreeMemBitmaps();

            if (changed)
                InvalidateList();
        }

        private void InvalidateList()
        {
            try
            {
                if (listView.IsHandleCreated && !listView.IsDisposed)
                    listView.BeginInvoke(new MethodInvoker(listView.Invalidate));
            }
            catch (Exception)
            {
            }
        }

        internal void OnThumbsMissing()
        {
            // Repeated paints raise the event only once per pending request.
            if (_thumbsRequested)
                return;
            _thumbsRequested = true;
            if (ThumbsAreMissing != null)
                ThumbsAreMissing(this, EventArgs.Empty);
        }

        #endregion

        #region From the list

        internal void OnItemSelected(ListViewItem item)
        {
            if (VideoSelected != null)
                VideoSelected(this, new VideoSelectedEventArgs((VideoEntry)item.Tag, this));
        }

        internal void OnVideoDoubleClicked()
        {
            if (VideoDoubleClicked != null)
                VideoDoubleClicked(this, EventArgs.Empty);
        }

        internal void DoMouseWheel(MouseEventArgs e)
        {
            OnMouseWheel(e);
        }

        #endregion

        #region Rename

        /// <summary>
        /// Edits the name of the one selected video in place. Enter (or leaving the box) renames
        /// the file in its folder, keeping its extension; Esc cancels.
        /// </summary>
        public void RenameSelectedVideo()
        {
            // Does nothing unless exactly one video is selected.
            if (listView.SelectedItems.Count != 1)
                return;
            CancelRename();
            ListViewItem item = listView.SelectedItems[0];
            int index = listView.Items.IndexOf(item);
            Rectangle cell = listView.GetItemBounds(index);

            _renameBox = new TextBox();
            _renameBox.Tag = item;
            // The extension is left out here and added back at commit.
            _renameBox.Text = Path.GetFileNameWithoutExtension(((VideoEntry)item.Tag).sourceVideoName);
            // The box sits 4 pixels above the cell bottom and is TextHeight tall: with a bottom of
            // 150 and a TextHeight of 16, its Y is 130.
            _renameBox.SetBounds(cell.X, cell.Bottom - VideoListView.TextHeight - 4, cell.Width, VideoListView.TextHeight);
            _renameBox.KeyDown += new KeyEventHandler(renameBox_KeyDown);
            // Leaving the box commits, so clicking away keeps the edit.
            _renameBox.LostFocus += delegate { CommitRename(); };
            listView.Controls.Add(_renameBox);
            _renameBox.Focus();
            _renameBox.SelectAll();
        }

        void renameBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                CommitRename();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                CancelRename();
            }
            else
                e.SuppressKeyPress = CarmelTools.InvalidFileNameKeyValue(e.KeyValue);
        }

        private void CancelRename()
        {
            TextBox box = _renameBox;
            // The field is cleared before the box is removed, so a LostFocus raised during removal
            // or disposal finds no box, and CommitRename returns without acting.
            _renameBox = null;
            if (box != null)
            {
                box.Parent.Controls.Remove(box);
                box.Dispose();
            }
        }

        private void CommitRename()
        {
            TextBox box = _renameBox;
            if (box == null)
                return;
            ListViewItem item = (ListViewItem)box.Tag;
            VideoEntry video = (VideoEntry)item.Tag;
            string name = box.Text.Trim();
            // The box is gone before the move, so the focus change and any message box cannot
            // start a second commit.
            CancelRename();
            listView.Focus();

            // With "C:\v\clip.avi" and the name "beach", the result is "C:\v\beach.avi".
            string newName = Path.Combine(Path.GetDirectoryName(video.sourceVideoName), name + Path.GetExtension(video.sourceVideoName));
            // An empty or identical name ends here without touching the disk. The comparison is
            // case-sensitive, so "Clip" against "clip" still moves the file.
            if (name == "" || newName == video.sourceVideoName)
                return;
            try
            {
                File.Move(video.sourceVideoName, newName);
            }
            catch (Exception ex)
            {
                // If the move fails, for example because the target already exists, the message is
                // shown and the entry is left unchanged.
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The entry and the item text change only after the move succeeded; the list is not
            // re-sorted until the next RefreshBrowser.
            video.sourceVideoName = newName;
            item.Text = Path.GetFileName(newName);
            if (VideoRenamed != null)
                VideoRenamed(this, EventArgs.Empty);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _thumbImages.Dispose();
            base.Dispose(disposing);
        }
    }
}
