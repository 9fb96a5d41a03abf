/*
 * Models one node of a tree of video groupings: each node wraps an EventEntry and owns a list of
 * child nodes and a list of videos. A node is built either from an existing entry or from a
 * directory path, which makes it a Folder-type entry dated by that path's last write time. The
 * three Find overloads search depth-first, checking the node itself before its children in list
 * order, and return the first hit or null. Title derives a display name from the entry type, and
 * ValidVideosCount also uses it to filter searches.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace DrareLio
{
    public class EventFolder
    {
        EventManager _eventManager;
        EventEntry _eventEntry;
        List<EventFolder> _folders = new List<EventFolder>();
        List<VideoEntry> _videos = new List<VideoEntry>();

        public EventFolder(EventManager eventManager, EventEntry eventEntry)
        {
            _eventManager = eventManager;
            _eventEntry = eventEntry;
        }

        /// <summary>
        /// Builds a Folder-type node for a directory; Find(string, Folder) later matches it by
        /// comparing against this exact path string.
        /// </summary>
        public EventFolder(EventManager eventManager, string folderPath)
        {
            _eventManager = eventManager;
            _eventEntry = new EventEntry();
            _eventEntry.eventType = EventEntry.Type.Folder;
            _eventEntry.eventPath = folderPath;
            _eventEntry.eventDate = File.GetLastWriteTime(folderPath);
        }

        public DateTime Date
        {
            get
            {
                return _eventEntry.eventDate;
            }
        }

        public EventEntry Entry
        {
            get
            {
                return _eventEntry;
            }
        }

        /// <summary>
        /// A non-empty eventTitle wins; otherwise Folder gives the last path segment, Month gives
        /// month and year, Day gives weekday and day number (current culture), Imported gives a
        /// localized string, and any other type, such as Custom, gives "???".
        /// </summary>
        public string Title
        {
            get
            {
                if (_eventEntry.eventTitle != "")
                    return _eventEntry.eventTitle;

                if (_eventEntry.eventType == EventEntry.Type.Folder)
                    return Path.GetFileName(_eventEntry.eventPath);
                else if (_eventEntry.eventType == EventEntry.Type.Month)
                    return string.Format("{0:MMMM yyyy}", _eventEntry.eventDate);
                else if (_eventEntry.eventType == EventEntry.Type.Day)
                    return string.Format("{0:dddd d}", _eventEntry.eventDate);
                else if (_eventEntry.eventType == EventEntry.Type.Imported)
                {
                    return Localization.useString("strImportedVideos");
                }

                return "???";
            }
        }

        public List<VideoEntry> Videos
        {
            get
            {
                return _videos;
            }
        }

        /// <summary>
        /// Counts only videos with a non-empty thumbName; a non-empty searchString must also occur,
        /// ignoring case, in the file name or in this folder's Title, so a title match counts every
        /// thumbnailed video. Example: three videos, one without a thumbnail, empty search gives 2.
        /// </summary>
        public int ValidVideosCount(string searchString)
        {
            int count = 0;

            for(int i=0; i<_videos.Count; ++i)
            {
                if (_videos[i].thumbName != "")
                {
                    string fileName = Path.GetFileName(_videos[i].sourceVideoName);
                    if (searchString == "" || fileName.IndexOf(searchString, StringComparison.InvariantCultureIgnoreCase) >= 0 || Title.IndexOf(searchString, StringComparison.InvariantCultureIgnoreCase) >= 0)
                        count++;
                }
            }

            return count;
        }

        public List<EventFolder> Folders
        {
            get
            {
                return _folders;
            }
        }

        public EventFolder Find(DateTime dateTime, EventEntry.Type folderType)
        {
            if (_eventEntry.eventType == folderType && Matches(dateTime))
                return this;

            foreach (EventFolder ef in Folders)
            {
                EventFolder result = ef.Find(dateTime, folderType);
                if (result != null)
                    return result;
            }

            return null;
        }

        /// <summary>
        /// Month nodes normalize both dates to the first of their month, so any day of the same
        /// month matches; Day nodes compare date parts only, ignoring time; every other type
        /// returns false.
        /// </summary>
        private bool Matches(DateTime dateTime)
        {
            if (this._eventEntry.eventType == EventEntry.Type.Month)
            {
                DateTime first = new DateTime(dateTime.Year, dateTime.Month, 1);
                DateTime thisFirst = new DateTime(Date.Year, Date.Month, 1);
                if (thisFirst == first)
                {
                    return true;
                }
            }
            else if (_eventEntry.eventType == EventEntry.Type.Day)
            {
                if (Date.Date == dateTime.Date)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Folder nodes match on exact, case-sensitive eventPath equality; other types match on
        /// Title, and an empty folderName matches the first node of that type, which is how
        /// EventManager finds its Imported node.
        /// </summary>
        public EventFolder Find(string folderName, EventEntry.Type folderType)
        {
            if (folderType == this._eventEntry.eventType)
            {
                if (folderType == EventEntry.Type.Folder)
                {
                    if (_eventEntry.eventPath == folderName)
                        return this;
                }
                else if (folderName == "" || this.Title == folderName)
                    return this;
            }

            foreach (EventFolder ef in Folders)
            {
                EventFolder result = ef.Find(folderName, folderType);
                if (result != null)
                    return result;
            }

            return null;
        }

        /// <summary>
        /// Containment is judged by List.IndexOf; only the first holding folder is returned, so
        /// EventManager.Remove calls this repeatedly.
        /// </summary>
        public EventFolder Find(VideoEntry videoEntry)
        {
            if (_videos.IndexOf(videoEntry) >= 0)
                return this;

            foreach (EventFolder ef in Folders)
            {
                EventFolder result = ef.Find(videoEntry);
                if (result != null)
                    return result;
            }

            return null;
        }



    }
}
