using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace DrareLio
{
    public delegate void FolderDeletedEventHandler(object sender, FolderDeletedEventArgs e);

    public class FolderDeletedEventArgs : EventArgs
    {
        public string folderPath;
        public EventFolder eventFolder;

        public FolderDeletedEventArgs(string folderPath, EventFolder eventFolder)
        {
            this.folderPath = folderPath;
            this.eventFolder = eventFolder;
        }
    }

    /// <summary>
    /// Keeps the video database in step with the watched folders of monitor.xml: start scans them
    /// on a worker thread and watches them for changes. Every event is raised on the thread of the
    /// video manager's parent control.
    /// </summary>
    public class VideoMonitor
    {
        public event FileSystemEventHandler VideoChanged;
        public event RenamedEventHandler VideoRenamed;
        public event FolderDeletedEventHandler FolderDeleted;
        public event RenamedEventHandler FolderRenamed;
        public event EventHandler ScanningFinished;
        /// <summary>
        /// Raised as each folder's scan begins; FullPath is the folder.
        /// </summary>
        public event FileSystemEventHandler FolderScanBegin;

        private VideoManager _videoManager;
        private MonitorConfig _config = new MonitorConfig();
        private List<FileSystemWatcher> _watchers = new List<FileSystemWatcher>();
        /// <summary>
        /// Counts the starts; a scan whose number is no longer current stops.
        /// </summary>
        private volatile int _scanNumber;
        private volatile bool _scanning;

        public VideoMonitor(VideoManager videoManager)
        {
            _videoManager = videoManager;
        }

        public MonitorConfig Config
        {
            get { return _config; }
        }

        public bool StillScanning
        {
            get { return _scanning; }
        }

        /// <summary>
        /// Loads monitor.xml (a missing file keeps the current config), drops the folders that no
        /// longer exist, watches the rest and scans them.
        /// </summary>
        public void start()
        {
            try
            {
                _config = MonitorConfig.Load(MonitorConfig.Location);
            }
            catch (Exception) { }
            _config.removeDeletedFolders();

            foreach (string folder in _config.folders)
            {
                FileSystemWatcher watcher = new FileSystemWatcher(folder);
                watcher.IncludeSubdirectories = true;
                watcher.SynchronizingObject = _videoManager.ParentControl;
                watcher.Created += new FileSystemEventHandler(watcher_Changed);
                watcher.Changed += new FileSystemEventHandler(watcher_Changed);
                watcher.Deleted += new FileSystemEventHandler(watcher_Deleted);
                watcher.Renamed += new RenamedEventHandler(watcher_Renamed);
                watcher.EnableRaisingEvents = true;
                _watchers.Add(watcher);
            }

            _scanning = true;
            int scanNumber = ++_scanNumber;
            MonitorConfig config = _config;
            Thread thread = new Thread(delegate() { Scan(scanNumber, config); });
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Ends the watching; a running scan stops at its next file.
        /// </summary>
        public void stop()
        {
            foreach (FileSystemWatcher watcher in _watchers)
                watcher.Dispose();
            _watchers.Clear();
            _scanNumber++;
            _scanning = false;
        }

        public void restart()
        {
            stop();
            start();
        }

        private void Scan(int scanNumber, MonitorConfig config)
        {
            List<IntPtr> monPIDLs = new List<IntPtr>();
            List<IntPtr> notMonPIDLs = new List<IntPtr>();
            foreach (string folder in config.folders)
                monPIDLs.Add(GetPIDL(folder));
            foreach (string folder in config.nmfolders)
                notMonPIDLs.Add(GetPIDL(folder));

            try
            {
                foreach (string folder in config.folders)
                    ScanFolder(folder, scanNumber, config, monPIDLs, notMonPIDLs);
            }
            catch (InvalidOperationException)
            {
                // The parent control was closed during the scan.
                return;
            }
            finally
            {
                foreach (IntPtr pidl in monPIDLs)
                    Marshal.FreeCoTaskMem(pidl);
                foreach (IntPtr pidl in notMonPIDLs)
                    Marshal.FreeCoTaskMem(pidl);
            }

            if (scanNumber != _scanNumber)
                return;
            _videoManager.ParentControl.Invoke(new MethodInvoker(delegate
            {
                if (scanNumber != _scanNumber)
                    return;

                // Entries whose file is gone leave the database; imported videos and videos being
                // saved stay.
                List<VideoEntry> missing = _videoManager.Videos.FindAll(delegate(VideoEntry ve)
                {
                    return (ve.flags & (VideoEntry.Flags.Imported | VideoEntry.Flags.Saving)) == 0
                        && !File.Exists(ve.sourceVideoName);
                });
                foreach (VideoEntry ve in missing)
                    _videoManager.Delete(ve.sourceVideoName);

                _videoManager.RefreshAllThumbnails = false;
                _scanning = false;
                if (ScanningFinished != null)
                    ScanningFinished(this, EventArgs.Empty);
            }));
        }

        private void ScanFolder(string folder, int scanNumber, MonitorConfig config, List<IntPtr> monPIDLs, List<IntPtr> notMonPIDLs)
        {
            if (FolderScanBegin != null)
                _videoManager.ParentControl.BeginInvoke(FolderScanBegin,
                    new object[] { this, new FileSystemEventArgs(WatcherChangeTypes.All, folder, "") });

            string[] files;
            try
            {
                files = Directory.GetFiles(folder);
            }
            catch (Exception)
            {
                return;
            }
            foreach (string file in files)
            {
                if (scanNumber != _scanNumber)
                    return;
                if (config.checkExtension(file))
                    _videoManager.Update(file);
            }

            IntPtr pidl = GetPIDL(folder);
            List<string> subFolders = DrareLio.Shell.Tools.GetSubFolders(pidl);
            Marshal.FreeCoTaskMem(pidl);
            foreach (string subFolder in subFolders)
            {
                if (config.isMonitored(subFolder, monPIDLs, notMonPIDLs))
                    ScanFolder(subFolder, scanNumber, config, monPIDLs, notMonPIDLs);
            }
        }

        private static IntPtr GetPIDL(string folder)
        {
            IntPtr pidl = IntPtr.Zero;
            DrareLio.Shell.Tools.GetPIDL(folder, ref pidl);
            return pidl;
        }

        private bool IsWatchedVideo(string fileName)
        {
            return _config.checkExtension(fileName) && File.Exists(fileName)
                && _config.isMonitored(Path.GetDirectoryName(fileName));
        }

        /// <summary>
        /// A video created or written in a watched folder is added or refreshed.
        /// </summary>
        void watcher_Changed(object sender, FileSystemEventArgs e)
        {
            if (!IsWatchedVideo(e.FullPath))
                return;

            _videoManager.Update(e.FullPath);
            if (VideoChanged != null)
                VideoChanged(this, e);
        }

        /// <summary>
        /// A deleted video leaves the database; a deleted folder that held videos is reported.
        /// </summary>
        void watcher_Deleted(object sender, FileSystemEventArgs e)
        {
            if (_videoManager.FindEntry(e.FullPath) != null)
            {
                _videoManager.Delete(e.FullPath);
                if (VideoChanged != null)
                    VideoChanged(this, e);
                return;
            }

            EventFolder eventFolder = _videoManager.Events.Find(e.FullPath, EventEntry.Type.Folder);
            string folderPrefix = e.FullPath + Path.DirectorySeparatorChar;
            if (eventFolder != null || _videoManager.Videos.Exists(delegate(VideoEntry ve) { return ve.sourceVideoName.StartsWith(folderPrefix); }))
            {
                if (FolderDeleted != null)
                    FolderDeleted(this, new FolderDeletedEventArgs(e.FullPath, eventFolder));
            }
        }

        /// <summary>
        /// A renamed folder is reported (its entries are renamed by the handler). A renamed video
        /// keeps its entry and thumbnail; one moved to another folder or to another extension
        /// leaves and joins the database like a deleted and a new file.
        /// </summary>
        void watcher_Renamed(object sender, RenamedEventArgs e)
        {
            if (Directory.Exists(e.FullPath))
            {
                if (FolderRenamed != null)
                    FolderRenamed(this, e);
                return;
            }

            VideoEntry videoEntry = _videoManager.FindEntry(e.OldFullPath);
            bool watched = IsWatchedVideo(e.FullPath);
            if (videoEntry == null && !watched)
                return;

            if (videoEntry != null && watched && Path.GetDirectoryName(e.OldFullPath) == Path.GetDirectoryName(e.FullPath))
            {
                videoEntry.sourceVideoName = e.FullPath;
            }
            else
            {
                if (videoEntry != null)
                    _videoManager.Delete(e.OldFullPath);
                if (watched)
                    _videoManager.Update(e.FullPath);
            }

            if (VideoRenamed != null)
                VideoRenamed(this, e);
        }
    }
}
