/*
 * Builds and maintains the folder tree shown for a video database and reports added or removed
 * folders to subscribers. The constructor creates a Custom-type root and fills it through Rebuild
 * in folder view; Place then routes each video to a directory folder, an Imported folder or, in
 * event view, a day folder inside a month folder. Remove detaches a video from every folder
 * holding it and drops folders left without thumbnailed videos. FolderAdded and FolderRemoved are
 * raised on the parent control's thread through Control.Invoke, and are suppressed while a rebuild
 * runs.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace DrareLio
{
    public class VideoSelectedEventArgs : EventArgs
    {
        public VideoEntry videoEntry;
        public VideoFolderBrowser videoFolderBrowser;

        public VideoSelectedEventArgs(VideoEntry videoEntry, VideoFolderBrowser vfb)
        {
            this.videoEntry = videoEntry;
            this.videoFolderBrowser = vfb;
        }
    }

    public class VideoFolderEventArgs : EventArgs
    {
        public VideoFolderBrowser videoFolderBrowser;

        public VideoFolderEventArgs(VideoFolderBrowser vfb)
        {
            this.videoFolderBrowser = vfb;
        }
    }

    public class EventManager
    {

        public enum ViewType
        {
            FolderView,
            EventView,
        }

        private VideoDatabase _videoDatabase = new VideoDatabase();

        public delegate void FolderChangedEventHandler(object sender, EventManager.FolderChangedEventArgs e);

        public event FolderChangedEventHandler FolderAdded;
        public event FolderChangedEventHandler FolderRemoved;

        /// <summary>
        /// eventFolder is null for the rebuild notification; every notification raised by Place and
        /// Remove sets moreVideosToAdd to true.
        /// </summary>
        public class FolderChangedEventArgs : EventArgs
        {
            public EventFolder eventFolder;
            public bool moreVideosToAdd;

            public FolderChangedEventArgs(EventFolder eventFolder, bool moreVideosToAdd)
            {
                this.eventFolder = eventFolder;
                this.moreVideosToAdd = moreVideosToAdd;
            }
        }

        ViewType _viewType;
        EventFolder _rootFolder;
        System.Windows.Forms.Control _parentControl;

        /// <summary>
        /// Checked by both raise helpers; Rebuild clears it so that building the tree does not
        /// notify subscribers per folder.
        /// </summary>
        bool _sendEvents = true;


        public EventManager(System.Windows.Forms.Control parentControl, VideoDatabase videoDatabase)
        {
            _parentControl = parentControl;

            _videoDatabase = videoDatabase;
            // The root is Custom, so Find with Folder, Month, Day or Imported never matches the
            // root itself and always descends into its children.
            _rootFolder = new EventFolder(this, new EventEntry(DateTime.MinValue, "Root", EventEntry.Type.Custom));

            Rebuild(ViewType.FolderView);
        }

        public EventFolder Root
        {
            get
            {
                return _rootFolder;
            }
        }

        public List<EventFolder> Folders
        {
            get
            {
                return _rootFolder.Folders;
            }
        }

        private void Rebuild(ViewType viewType)
        {
            _viewType = viewType;

            _sendEvents = false;

            // In event view the stored event entries are placed first so their day folders exist
            // even without videos; every video is placed afterwards.
            if (_viewType == ViewType.EventView)
            {
                foreach (EventEntry ee in _videoDatabase.eventEntryList)
                {
                    Place(ee);
                }
            }

            foreach (VideoEntry ve in _videoDatabase.videoEntryList)
            {
                Place(ve);
            }

            OnFolderAdded(new FolderChangedEventArgs(null, false));

            _sendEvents = true;
        }

        public EventFolder Find(DateTime dateTime, EventEntry.Type folderType)
        {
            return _rootFolder.Find(dateTime, folderType);
        }

        public EventFolder Find(string folderName, EventEntry.Type folderType)
        {
            return _rootFolder.Find(folderName, folderType);
        }

        public void AddEventEntry(EventEntry eventEntry)
        {
            _videoDatabase.eventEntryList.Add(eventEntry);
        }

        public void Place(VideoEntry videoEntry)
        {

            // Event view: finds or creates the month folder under the root and the day folder
            // inside it; only the new day entry is recorded through AddEventEntry, and no
            // FolderAdded is raised. Videos modified at any hour of one day share a day folder.
            if (_viewType == ViewType.EventView)
            {
                EventFolder pMonthFolder = _rootFolder.Find(videoEntry.dateModified, EventEntry.Type.Month);
                if (pMonthFolder == null)
                {
                    EventEntry ee = new EventEntry(videoEntry.dateModified, "", EventEntry.Type.Month);

                    pMonthFolder = new EventFolder(this, ee);
                    _rootFolder.Folders.Add(pMonthFolder);
                }

                EventFolder pDayFolder = pMonthFolder.Find(videoEntry.dateModified, EventEntry.Type.Day);
                if (pDayFolder == null)
                {
                    EventEntry ee = new EventEntry(videoEntry.dateModified, "", EventEntry.Type.Day);
                    pDayFolder = new EventFolder(this, ee);
                    AddEventEntry(ee);

                    pMonthFolder.Folders.Add(pDayFolder);
                }

                pDayFolder.Videos.Add(videoEntry);
            }
            else
            {
                // Folder view: an imported video goes to the Imported folder, created with the
                // current time on first use, and joins its source directory's folder only if that
                // already exists; a non-imported video creates its directory folder when missing.
                // IndexOf checks prevent adding a video twice to one folder.
                EventFolder pFolder = null;
                if ((videoEntry.flags & VideoEntry.Flags.Imported) != 0)
                {
                    // find an areas for imported videos
                    pFolder = _rootFolder.Find("", EventEntry.Type.Imported);
                    if (pFolder == null)
                    {
                        pFolder = new EventFolder(this, new EventEntry(DateTime.Now, "", EventEntry.Type.Imported));
                        _rootFolder.Folders.Add(pFolder);
                        OnFolderAdded(new FolderChangedEventArgs(pFolder, true));
                    }

                    if (pFolder.Videos.IndexOf(videoEntry) == -1)
                    {
                        pFolder.Videos.Add(videoEntry);
                    }
                }

                // find an area
                pFolder = _rootFolder.Find(Path.GetDirectoryName(videoEntry.sourceVideoName), EventEntry.Type.Folder);
                if (pFolder == null && !((videoEntry.flags & VideoEntry.Flags.Imported) != 0))
                {
                    pFolder = new EventFolder(this, Path.GetDirectoryName(videoEntry.sourceVideoName));
                    _rootFolder.Folders.Add(pFolder);
                    OnFolderAdded(new FolderChangedEventArgs(pFolder, true));
                }

                if (pFolder != null && pFolder.Videos.IndexOf(videoEntry) == -1)
                {
                    pFolder.Videos.Add(videoEntry);
                }
            }
        }



        /// <summary>
        /// Control.Invoke runs the handlers on the parent control's thread and blocks the calling
        /// thread until they return.
        /// </summary>
        private void OnFolderAdded(FolderChangedEventArgs folderChangedEventArgs)
        {
            if (FolderAdded != null && _sendEvents)
            {
                _parentControl.Invoke(FolderAdded, new object[] { this, folderChangedEventArgs });
            }
        }

        private void OnFolderRemoved(FolderChangedEventArgs folderChangedEventArgs)
        {
            if (FolderRemoved != null && _sendEvents)
            {
                _parentControl.Invoke(FolderRemoved, new object[] { this, folderChangedEventArgs });
            }
        }

        /// <summary>
        /// Ensures the month and day folders for an event's date exist, without attaching videos,
        /// raising events or storing the given entry.
        /// </summary>
        public void Place(EventEntry eventEntry)
        {
            EventFolder pMonthFolder = _rootFolder.Find(eventEntry.eventDate, EventEntry.Type.Month);
            if (pMonthFolder == null)
            {
                EventEntry ee = new EventEntry(eventEntry.eventDate, "", EventEntry.Type.Month);

                pMonthFolder = new EventFolder(this, ee);
                _rootFolder.Folders.Add(pMonthFolder);
            }

            EventFolder pDayFolder = pMonthFolder.Find(eventEntry.eventDate, EventEntry.Type.Day);
            if (pDayFolder == null)
            {
                EventEntry ee = new EventEntry(eventEntry.eventDate, "", EventEntry.Type.Day);
                pDayFolder = new EventFolder(this, ee);
                pMonthFolder.Folders.Add(pDayFolder);
            }
        }


        /// <summary>
        /// Loops until the video is found nowhere, removing it from each folder in turn; a folder
        /// left with no thumbnailed videos is announced through FolderRemoved before it is removed
        /// from the root's top-level list, so handlers still see it there.
        /// </summary>
        internal void Remove(VideoEntry videoEntry)
        {
            EventFolder folder = null;
            do
            {
                folder = _rootFolder.Find(videoEntry);
                if (folder != null)
                {
                    folder.Videos.Remove(videoEntry);
                    if (folder.ValidVideosCount("") == 0)
                    {
                        OnFolderRemoved(new FolderChangedEventArgs(folder, true));
                        _rootFolder.Folders.Remove(folder);
                    }
                }
            } while (folder != null);
        }

        internal EventFolder Find(VideoEntry videoEntry)
        {
            return _rootFolder.Find(videoEntry);
        }
    }
}
