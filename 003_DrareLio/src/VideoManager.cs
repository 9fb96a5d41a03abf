using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DraneNia.Core;
using DraneNia.Player;

namespace DrareLio
{
    /// <summary>
    /// Owns the video database and its group tree: adds, refreshes, renames and removes entries,
    /// makes their thumbnails through the engine and saves database.xml. Update may run on a
    /// worker thread; the group tree is changed on the parent control's thread.
    /// </summary>
    public class VideoManager
    {
        public enum CheckVideoState
        {
            OK,
            TooLarge,
            Invalid
        }

        /// <summary>
        /// Thumbnails are this wide, the largest the gallery shows; the height keeps the aspect.
        /// </summary>
        private const int ThumbWidth = 160;

        /// <summary>
        /// Raised with ChangeType Deleted when an entry leaves the database.
        /// </summary>
        public event FileSystemEventHandler VideoRemoved;

        private VideoDatabase _videoDatabase;
        private EventManager _eventManager;
        private Control _parentControl;
        private object _lock = new object();
        private PlayerWrapper _engine;
        private object _engineLock = new object();
        private bool _refreshAllThumbnails;

        /// <summary>
        /// Loads database.xml; a missing or unreadable file starts an empty library.
        /// </summary>
        public VideoManager(Control parentControl)
        {
            _parentControl = parentControl;
            try
            {
                _videoDatabase = VideoDatabase.Load(VideoDatabase.Location);
            }
            catch (Exception)
            {
                _videoDatabase = new VideoDatabase();
            }
            _eventManager = new EventManager(parentControl, _videoDatabase);
        }

        public static string ThumbsFolder
        {
            get { return Path.Combine(CustomConstants.ApplicationData, "thumbs"); }
        }

        public EventManager Events
        {
            get { return _eventManager; }
        }

        public List<VideoEntry> Videos
        {
            get { return _videoDatabase.videoEntryList; }
        }

        internal Control ParentControl
        {
            get { return _parentControl; }
        }

        /// <summary>
        /// While set, Update makes a new thumbnail for every video it sees; the monitor clears it
        /// when its scan finishes.
        /// </summary>
        public bool RefreshAllThumbnails
        {
            get { return _refreshAllThumbnails; }
            set { _refreshAllThumbnails = value; }
        }

        /// <summary>
        /// Returns null when no entry has this exact path.
        /// </summary>
        public VideoEntry FindEntry(string fileName)
        {
            lock (_lock)
            {
                return Videos.Find(delegate(VideoEntry ve) { return ve.sourceVideoName == fileName; });
            }
        }

        /// <summary>
        /// Adds the file (or refreshes its entry), marks it Imported when asked and places it in
        /// the group tree: an imported video goes to the Imported group.
        /// </summary>
        public VideoEntry Add(string fileName, bool imported)
        {
            VideoEntry videoEntry = UpdateEntry(fileName);
            if (imported)
                videoEntry.SetFlags(VideoEntry.Flags.Imported, true);
            Place(videoEntry);
            return videoEntry;
        }

        /// <summary>
        /// Adds the file or refreshes the thumbnail, size and duration of its entry when the file
        /// changed since. Safe to call from a worker thread.
        /// </summary>
        public void Update(string fileName)
        {
            Place(UpdateEntry(fileName));
        }

        private VideoEntry UpdateEntry(string fileName)
        {
            VideoEntry videoEntry = FindEntry(fileName);
            DateTime modified = File.GetLastWriteTime(fileName);
            // An entry is left as it is while its file and thumbnail are unchanged; a file the
            // engine could not read is tried again only once it changes.
            if (videoEntry != null && !_refreshAllThumbnails && videoEntry.dateModified == modified
                && (videoEntry.thumbName == "" || File.Exists(Path.Combine(ThumbsFolder, videoEntry.thumbName))))
                return videoEntry;

            double duration = 0;
            Size size = Size.Empty;
            string thumbName = createThumbnail(fileName, ref duration, ref size);

            lock (_lock)
            {
                videoEntry = Videos.Find(delegate(VideoEntry ve) { return ve.sourceVideoName == fileName; });
                if (videoEntry == null)
                {
                    videoEntry = new VideoEntry();
                    videoEntry.sourceVideoName = fileName;
                    Videos.Add(videoEntry);
                }
                else
                {
                    DeleteThumbnail(videoEntry);
                }
                videoEntry.thumbName = thumbName;
                videoEntry.duration = duration;
                videoEntry.videoSize = size;
                videoEntry.dateModified = modified;
            }
            return videoEntry;
        }

        /// <summary>
        /// EventManager.Place lists an entry only in groups that don't hold it yet, and raises its
        /// events on the parent's thread, so it runs there.
        /// </summary>
        private void Place(VideoEntry videoEntry)
        {
            _parentControl.Invoke(new Action<VideoEntry>(_eventManager.Place), new object[] { videoEntry });
        }

        /// <summary>
        /// Takes the entry out of the database and the group tree and deletes its thumbnail.
        /// </summary>
        public void Delete(string fileName)
        {
            VideoEntry videoEntry = FindEntry(fileName);
            if (videoEntry == null)
                return;

            lock (_lock)
            {
                Videos.Remove(videoEntry);
            }
            _eventManager.Remove(videoEntry);
            DeleteThumbnail(videoEntry);

            if (VideoRemoved != null)
                VideoRemoved(this, new FileSystemEventArgs(WatcherChangeTypes.Deleted,
                    Path.GetDirectoryName(fileName), Path.GetFileName(fileName)));
        }

        /// <summary>
        /// Deletes every entry in the folder or below it.
        /// </summary>
        public void RemoveFolder(string folderPath)
        {
            List<VideoEntry> entries;
            lock (_lock)
            {
                entries = Videos.FindAll(delegate(VideoEntry ve) { return IsInFolder(ve.sourceVideoName, folderPath); });
            }
            foreach (VideoEntry ve in entries)
                Delete(ve.sourceVideoName);
        }

        /// <summary>
        /// Points the entries and Folder groups in the folder or below it at the new path; their
        /// thumbnails stay.
        /// </summary>
        public void RenameFolder(string oldPath, string newPath)
        {
            lock (_lock)
            {
                foreach (VideoEntry ve in Videos)
                {
                    if (IsInFolder(ve.sourceVideoName, oldPath))
                        ve.sourceVideoName = newPath + ve.sourceVideoName.Substring(oldPath.Length);
                }
            }
            foreach (EventFolder ef in _eventManager.Folders)
            {
                if (ef.Entry.eventType == EventEntry.Type.Folder && (ef.Entry.eventPath == oldPath || IsInFolder(ef.Entry.eventPath, oldPath)))
                    ef.Entry.eventPath = newPath + ef.Entry.eventPath.Substring(oldPath.Length);
            }
        }

        private static bool IsInFolder(string path, string folderPath)
        {
            return path.StartsWith(folderPath.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// Writes database.xml; errors go back to the caller.
        /// </summary>
        public void Save()
        {
            lock (_lock)
            {
                _videoDatabase.Save(VideoDatabase.Location);
            }
        }

        /// <summary>
        /// Opens the file in the engine, reads its length and frame size and writes a frame a tenth
        /// of the way in as a jpeg into the thumbs folder. Returns the thumbnail's file name, or ""
        /// when the engine cannot read the file.
        /// </summary>
        public string createThumbnail(string fileName, ref double duration, ref Size size)
        {
            lock (_engineLock)
            {
                if (_engine == null)
                    _engine = new PlayerWrapper(_parentControl);

                string thumbName = "";
                try
                {
                    _engine.Open(fileName, "", new Common.QualitySettings());
                    MediaInfo info = _engine.GetMediaInfo();
                    duration = info.Format.duration;
                    size = info.Video.Size;

                    _engine.Seek(duration / 10);
                    thumbName = Guid.NewGuid().ToString("N") + ".jpg";
                    _engine.Snapshot(Path.Combine(ThumbsFolder, thumbName), ThumbWidth, ThumbWidth * size.Height / size.Width, false);
                }
                catch (Exception)
                {
                    thumbName = "";
                }
                finally
                {
                    _engine.Close();
                }
                return thumbName;
            }
        }

        private void DeleteThumbnail(VideoEntry videoEntry)
        {
            if (videoEntry.thumbName != "")
                File.Delete(Path.Combine(ThumbsFolder, videoEntry.thumbName));
        }

        /// <summary>
        /// The engine takes frames of up to 1920 x 1080.
        /// </summary>
        public CheckVideoState CheckVideoSize(Size size)
        {
            if (size.Width <= 0 || size.Height <= 0)
                return CheckVideoState.Invalid;
            if (size.Width > 1920 || size.Height > 1080)
                return CheckVideoState.TooLarge;
            return CheckVideoState.OK;
        }
    }
}
