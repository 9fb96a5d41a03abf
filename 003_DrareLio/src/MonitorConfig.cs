/*
 * Keeps the folders to watch for video files and the folders to leave out, along with a window
 * size, a window position and two flags, and saves and loads them as XML. Init fills the watched
 * list from the video, pictures and desktop folders. It fills the excluded list by listing the
 * items on the desktop through the shell. A static extension list is filled by the first
 * constructor and shared by every instance; it decides which files count as video. isMonitored
 * converts both folder lists into shell item ID lists and judges a folder mainly by which listed
 * ancestor lies closest to it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using DraneNia.vReveal.Desktop;
using System.IO;
using System.Runtime.InteropServices;

using DrareLio.Shell;
using Types = DrareLio.Shell.Types;
using DrareLio.Tools;

using System.Xml.Serialization;

namespace DrareLio
{
    public class MonitorConfig
    {
        /// <summary>
        /// Folders to watch. Init adds only folders that exist, and removeDeletedFolders drops
        /// entries whose directory is gone. Because the field is public, Save writes it and Load
        /// reads it back.
        /// </summary>
        public List<String> folders = new List<string>();
        /// <summary>
        /// Folders to leave out, filled by Init from desktop items. In isMonitored, a deeper entry
        /// here overrides a shallower watched ancestor.
        /// </summary>
        public List<String> nmfolders = new List<string>();

        public Size fmSize = new Size(0, 0);
        public Point fmLocation = new Point(-1, -1);
        public bool showWelcomeMessage = true;
        public bool active = true;

        /// <summary>
        /// Because the field is static, XmlSerializer skips it and all instances share it. Entries
        /// are lower-case with a leading dot, matching the form checkExtension builds.
        /// </summary>
        private static List<String> _regExtensions = new List<string>();

        public MonitorConfig()
        {
            // Only the first instance fills the list, so later instances add no duplicates. This
            // includes the instance XmlSerializer creates during Load.
            if (_regExtensions.Count == 0)
            {
                addExtensions();
            }
        }

        public static string Location
        {
            get { return CustomConstants.ApplicationData + @"\monitor.xml"; }
        }

        public void Init()
        {
            string desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            StringBuilder path = new StringBuilder(260);
            DrareLio.Shell.API.SHGetSpecialFolderPath(
                IntPtr.Zero,
                path,
                DrareLio.Shell.Types.CSIDL.MYVIDEO,
                false);

            // Each standard folder is added only if it exists on disk; a missing one is dropped
            // without notice.
            CheckAndAddFolder(path.ToString());
            CheckAndAddFolder(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures));
            CheckAndAddFolder(desktop);

            IShellFolder desktopFolder = null;
            IntPtr PIDL = IntPtr.Zero;
            DrareLio.Shell.Tools.GetDesktopShellFolder(ref desktopFolder);

            Const constants = new Const();
            // Lists only the folder items directly under the desktop. The out pointer is an
            // enumerator interface, which is cast to IEnumIDList below.
            int result = desktopFolder.EnumObjects(IntPtr.Zero, DrareLio.Shell.Types.SHCONTF.FOLDERS, out PIDL);

            if (result == constants.S_OK)
            {
                String myDocPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                String myPlacesPath = DrareLio.Shell.Tools.CurProfile();

                IntPtr[] rgelt = new IntPtr[1];
                IEnumIDList enumerator = (IEnumIDList)Marshal.GetObjectForIUnknown(PIDL);
                int fetched;
                // Fetches one item per call. The loop ends when Next stops returning S_OK or
                // returns no item.
                while (enumerator.Next(1, out rgelt[0], out fetched) == constants.S_OK && fetched == 1)
                {
                    bool isROOT = false;
                    bool isSHORTCUT = false;
                    bool isREADONLY = false;

                    // GetAttributesOf takes the requested attribute in flags and clears it if the
                    // item lacks it. So (flags | X) != flags is true exactly when bit X came back
                    // cleared.
                    Types.SFGAO flags = Types.SFGAO.FILESYSTEM;
                    desktopFolder.GetAttributesOf(1, rgelt, ref flags);
                    // An item outside the file system is marked isROOT and is excluded later if
                    // ExtractPath returns a name for it.
                    if ((flags | Types.SFGAO.FILESYSTEM) != flags)
                    {
                        isROOT = true;
                    }
                    else
                    {
                        flags = Types.SFGAO.STORAGE;
                        desktopFolder.GetAttributesOf(1, rgelt, ref flags);
                        // A file-system item that is not storage is skipped. Its item ID is freed
                        // before continue because continue bypasses the free at the end of the
                        // loop.
                        if ((flags | Types.SFGAO.STORAGE) != flags)
                        {
                            Marshal.FreeCoTaskMem(rgelt[0]);
                            continue;
                        }
                    }

                    flags = Types.SFGAO.LINK;
                    desktopFolder.GetAttributesOf(1, rgelt, ref flags);
                    if ((flags | Types.SFGAO.LINK) == flags)
                    {
                        isSHORTCUT = true;
                    }

                    flags = Types.SFGAO.READONLY;
                    desktopFolder.GetAttributesOf(1, rgelt, ref flags);
                    if ((flags | Types.SFGAO.READONLY) == flags)
                    {
                        isREADONLY = true;
                    }

                    string folderName = "";
                    DrareLio.Shell.Tools.ExtractPath(desktopFolder, rgelt[0], ref folderName);

                    if (folderName != "")
                    {
                        // Shortcuts, read-only items, non-file-system items and the Documents and
                        // profile folders are excluded, compared without regard to case. Other
                        // desktop folders go into neither list, so the ancestor rules in
                        // isMonitored decide them.
                        if (isROOT || isSHORTCUT || isREADONLY || folderName.ToLowerInvariant() == myDocPath.ToLowerInvariant() || folderName.ToLowerInvariant() == myPlacesPath.ToLowerInvariant())
                            nmfolders.Add(folderName);
                    }
                    // Each item ID that Next returns is freed here once its name has been read.
                    Marshal.FreeCoTaskMem(rgelt[0]);
                }

                if (enumerator != null)
                {
                    Marshal.ReleaseComObject(enumerator);
                    Marshal.Release(PIDL);
                }
            }

            Marshal.ReleaseComObject(desktopFolder);

        }

        private void CheckAndAddFolder(string folderName)
        {
            if (Directory.Exists(folderName))
            {
                folders.Add(folderName);
            }
        }

        /// <summary>
        /// Called once, from the constructor. An extension added here is accepted by
        /// checkExtension.
        /// </summary>
        private static void addExtensions()
        {
            _regExtensions.Add(".3gp");
            _regExtensions.Add(".3g2");
            _regExtensions.Add(".asf");
            _regExtensions.Add(".avi");
            _regExtensions.Add(".divx");
            _regExtensions.Add(".dv");
            _regExtensions.Add(".flv");
            _regExtensions.Add(".m1v");
            _regExtensions.Add(".m2v");
            _regExtensions.Add(".m2t");
            _regExtensions.Add(".mkv");
            _regExtensions.Add(".mov");
            _regExtensions.Add(".mp4");
            _regExtensions.Add(".mpeg");
            _regExtensions.Add(".mpeg1");
            _regExtensions.Add(".mpeg2");
            _regExtensions.Add(".mpeg4");
            _regExtensions.Add(".mpg");
            _regExtensions.Add(".ogm");
            _regExtensions.Add(".vob");
            _regExtensions.Add(".wmv");
        }


        /// <summary>
        /// The writer is closed even when serialization throws; the exception still goes back to
        /// the caller.
        /// </summary>
        public void Save(string fileName)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(MonitorConfig));
            using (TextWriter WriteFileStream = new StreamWriter(fileName))
            {
                serializer.Serialize(WriteFileStream, this);
            }
        }

        /// <summary>
        /// XmlSerializer creates the instance with the parameterless constructor, so the extension
        /// list is ready and the lists start empty before the saved entries are added. Errors go
        /// back to the caller after finally closes the reader.
        /// </summary>
        public static MonitorConfig Load(string fileName)
        {
            MonitorConfig result = new MonitorConfig();
            XmlSerializer serializer = new XmlSerializer(typeof(MonitorConfig));
            StreamReader reader = new StreamReader(fileName);
            try
            {
                result = (MonitorConfig)serializer.Deserialize(reader);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                reader.Close();
            }
            return result;
        }

        internal void removeDeletedFolders()
        {
            // Removing an entry shifts the later entries down, so k is stepped back to check the
            // same index again. For [A, missing, B], k=1 removes the missing entry and drops k to
            // 0, and the next pass checks B at index 1.
            for (int k = 0; k < this.folders.Count; k++)
            {
                if (!Directory.Exists(this.folders[k]))
                {
                    this.folders.Remove(this.folders[k]);
                    k--;
                }
            }
        }

        public bool checkExtension(string fileName)
        {
            // For "Clip.MP4" this gives ".mp4", which matches. A name with no extension gives an
            // empty string, which does not match.
            string ext = Path.GetExtension(fileName).ToLower();
            return _regExtensions.IndexOf(ext) >= 0;
        }

        /// <summary>
        /// Builds an item ID list for every watched and every excluded folder and passes them to
        /// the three-argument overload. Each non-zero list is freed afterwards.
        /// </summary>
        internal bool isMonitored(string folderName)
        {
            List<IntPtr> monPIDLS = new List<IntPtr>();
            List<IntPtr> notMonPIDLS = new List<IntPtr>();

            IntPtr PIDL;
            foreach (String folder in folders)
            {
                PIDL = IntPtr.Zero;
                DrareLio.Shell.Tools.GetPIDL(folder, ref PIDL);
                monPIDLS.Add(PIDL);
            }

            foreach (String folder in nmfolders)
            {
                PIDL = IntPtr.Zero;
                DrareLio.Shell.Tools.GetPIDL(folder, ref PIDL);
                notMonPIDLS.Add(PIDL);
            }

            bool ret = isMonitored(folderName, monPIDLS, notMonPIDLS);

            foreach (IntPtr mpidl in monPIDLS)
            {
                if (mpidl != IntPtr.Zero)
                    Marshal.FreeCoTaskMem(mpidl);
            }

            foreach (IntPtr nmpidl in notMonPIDLS)
            {
                if (nmpidl != IntPtr.Zero)
                    Marshal.FreeCoTaskMem(nmpidl);
            }

            return ret;
        }

        #region Test for subfolder

        /// <summary>
        /// Exact matches are checked first: a watched entry equal to folderName gives true, and
        /// then an excluded entry equal to it gives false.
        /// </summary>
        internal bool isMonitored(string folderName, List<IntPtr> monPIDLS, List<IntPtr> notMonPIDLS)
        {
            bool ret = false;
            bool found = false;
            IntPtr PIDL = IntPtr.Zero;
            DrareLio.Shell.Tools.GetPIDL(folderName, ref PIDL);

            foreach (IntPtr mpidl in monPIDLS)
            {
                if (API.ILIsEqual(PIDL, mpidl))
                {
                    ret = true;
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                foreach (IntPtr nmpidl in notMonPIDLS)
                {
                    if (API.ILIsEqual(PIDL, nmpidl))
                    {
                        ret = false;
                        found = true;
                        break;
                    }
                }
            }

            // Without an exact match, two copies of folderName's item ID list are walked upward
            // separately. PIDL is trimmed until it equals a watched entry, and originalPIDL until
            // it equals an excluded entry. Each walk stops when ILRemoveLastID returns false.
            if (!found)
            {
                IntPtr originalPIDL = IntPtr.Zero;
                DrareLio.Shell.Tools.GetPIDL(folderName, ref originalPIDL);

                IntPtr myDesktop = IntPtr.Zero;

                API.SHGetSpecialFolderLocation(IntPtr.Zero, DrareLio.Shell.Types.CSIDL.DESKTOP, out myDesktop);

                bool ismon = false;
                bool isnotmon = false;
                while (DrareLio.Shell.PIDL.ILRemoveLastID(ref PIDL))
                {
                    foreach (IntPtr mpidl in monPIDLS)
                    {
                        if (API.ILIsEqual(PIDL, mpidl))
                        {
                            ismon = true;
                            break;
                        }
                    }

                    if (ismon) { break; }
                }

                while (DrareLio.Shell.PIDL.ILRemoveLastID(ref originalPIDL))
                {
                    foreach (IntPtr nmpidl in notMonPIDLS)
                    {
                        if (API.ILIsEqual(originalPIDL, nmpidl))
                        {
                            isnotmon = true;
                            break;
                        }
                    }

                    if (isnotmon) { break; }
                }

                // Both lists are now ancestors of the same folder, so the larger one is the deeper
                // one and its rule wins. Example: watched C:\Videos, excluded C:\Videos\Private,
                // query C:\Videos\Private\A. PIDL stops at C:\Videos and originalPIDL at
                // C:\Videos\Private, which is larger, so the result is false.
                if (!API.ILIsEqual(PIDL, originalPIDL))
                {
                    int szpidl1 = DrareLio.Shell.PIDL.ItemIDListSize(PIDL);
                    int szpidl2 = DrareLio.Shell.PIDL.ItemIDListSize(originalPIDL);

                    ret = szpidl1 > szpidl2;
                }
                else
                {
                    // Equal lists mean both walks ended at the same point. A hit still decides the
                    // result. With no hit at all, the folder counts as watched only if the desktop
                    // itself is a watched entry.
                    if (ismon)
                    {
                        ret = true;
                    }
                    else if (isnotmon)
                    {
                        ret = false;
                    }
                    else
                    {
                        foreach (IntPtr mpidl in monPIDLS)
                        {
                            if (API.ILIsEqual(myDesktop, mpidl))
                            {
                                ret = true;
                                break;
                            }
                        }
                    }
                }
                if (myDesktop != IntPtr.Zero)
                    Marshal.FreeCoTaskMem(myDesktop);
                if (originalPIDL != IntPtr.Zero)
                    Marshal.FreeCoTaskMem(originalPIDL);
            }

            // PIDL is freed on every path, including when an exact match ended the search early.
            if (PIDL != IntPtr.Zero)
                Marshal.FreeCoTaskMem(PIDL);

            return ret;
        }

        #endregion
    }
}
