/*
 * Each extern maps one shell32 or shlwapi export for P/Invoke, and together they turn a special
 * folder or a parsed path into a pidl, bind to its parent IShellFolder, and read names, attributes
 * and icons. Int results are HRESULTs, with zero meaning success. Pidls handed back are
 * shell-allocated memory that the caller frees through the IMalloc from SHGetMalloc.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace DrareLio.Shell
{
    /// <summary>
    /// The shell functions the folder code calls. On Linux they are served by the shell stand-ins
    /// (stubs/shell32 and stubs/shlwapi, built into libshell32.so and libshlwapi.so beside
    /// DrareLio.exe).
    /// </summary>
    public class API
    {
        [DllImport("shell32.dll")]
        public static extern int SHGetSpecialFolderLocation(IntPtr hwndOwner, Types.CSIDL nFolder, out IntPtr ppidl);

        /// <summary>
        /// CharSet.Unicode binds the wide entry point; lpszPath must have a capacity of at least
        /// MAX_PATH, 260 characters.
        /// </summary>
        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        public static extern bool SHGetSpecialFolderPath(IntPtr hwndOwner, StringBuilder lpszPath, Types.CSIDL nFolder, bool fCreate);

        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        public static extern int SHParseDisplayName(string pszName, IntPtr pbc, out IntPtr ppidl, uint sfgaoIn, out uint psfgaoOut);

        /// <summary>
        /// ppidlLast points inside pidl rather than being a new allocation, so only pidl is freed
        /// afterwards.
        /// </summary>
        [DllImport("shell32.dll")]
        public static extern int SHBindToParent(IntPtr pidl, ref Guid riid, out IntPtr ppv, out IntPtr ppidlLast);

        [DllImport("shell32.dll")]
        public static extern int SHGetDesktopFolder(out IntPtr ppshf);

        [DllImport("shell32.dll")]
        public static extern int SHGetMalloc(out IntPtr ppMalloc);

        /// <summary>
        /// Reads a STRRET that GetDisplayNameOf filled; pidl is needed when the STRRET holds an
        /// offset into it, and cchBuf is the builder's capacity in characters.
        /// </summary>
        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode)]
        public static extern int StrRetToBuf(IntPtr pstr, IntPtr pidl, StringBuilder pszBuf, int cchBuf);

        /// <summary>
        /// The first argument is read as a pidl only when uFlags carries the PIDL flag; cbFileInfo
        /// is the marshalled size of SHFILEINFO.
        /// </summary>
        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        public static extern IntPtr SHGetFileInfo(IntPtr pidl, Types.FILE_ATTRIBUTE dwFileAttributes, ref Types.SHFILEINFO psfi, int cbFileInfo, Types.SHGFI uFlags);

        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        public static extern int ExtractIconEx(string lpszFile, int nIconIndex, IntPtr[] phiconLarge, IntPtr[] phiconSmall, int nIcons);

        /// <summary>
        /// Compares two absolute pidls by content, not by pointer.
        /// </summary>
        [DllImport("shell32.dll")]
        public static extern bool ILIsEqual(IntPtr pidl1, IntPtr pidl2);
    }
}
