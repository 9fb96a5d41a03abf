using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace DrareLio.Shell
{
    /// <summary>
    /// Static helpers over the Windows Shell API that resolve special folder paths, turn PIDLs into
    /// IShellFolder objects, list child folders and read item names. Callers own any PIDL they pass
    /// in.
    /// </summary>
    internal class Tools
    {
        internal static string CurProfile()
        {
            // The buffer holds 260 characters, which is MAX_PATH, the most SHGetSpecialFolderPath
            // writes.
            StringBuilder sbPath = new StringBuilder(260);
            API.SHGetSpecialFolderPath(IntPtr.Zero, sbPath, Types.CSIDL.PROFILE, false);
            return sbPath.ToString();
        }

        /// <summary>
        /// Works like CurProfile but asks for the MYVIDEO folder.
        /// </summary>
        internal static string MyVideo()
        {
            StringBuilder sbPath = new StringBuilder(260);
            API.SHGetSpecialFolderPath(IntPtr.Zero, sbPath, Types.CSIDL.MYVIDEO, false);
            return sbPath.ToString();
        }

        /// <summary>
        /// Takes the PIDL of the DRIVES folder, asks the desktop folder for that item's parsing
        /// name through ExtractPath, then frees the PIDL and releases both COM objects before
        /// returning the name.
        /// </summary>
        internal static string MyComp()
        {
            string computer = "";
            IntPtr pidlComp = IntPtr.Zero;
            IShellFolder root = null;
            API.SHGetSpecialFolderLocation(IntPtr.Zero, Types.CSIDL.DRIVES, out pidlComp);

            // The DRIVES PIDL is absolute, which means relative to the desktop, so the desktop
            // folder is the one that can name it.
            GetDesktopShellFolder(ref root);
            ExtractPath(root, pidlComp, ref computer);

            IntPtr ptrMalloc;
            // The PIDL came from the shell allocator, so it is freed through IMalloc rather than
            // through FreeCoTaskMem.
            API.SHGetMalloc(out ptrMalloc);
            //获取IMalloc是为了释放PIDL
            IMalloc malloc = (IMalloc)Marshal.GetObjectForIUnknown(ptrMalloc);
            //释放PIDL
            malloc.Free(pidlComp);
            Marshal.ReleaseComObject(root);
            Marshal.ReleaseComObject(malloc);
            return computer;
        }

        /// <summary>
        /// Parses a path or display name into an absolute PIDL, which the caller must free. The
        /// returned attribute flags are ignored.
        /// </summary>
        internal static void GetPIDL(string folder, ref IntPtr pidl)
        {
            uint psfgaoOut;
            API.SHParseDisplayName(folder, IntPtr.Zero, out pidl, 0, out psfgaoOut);
        }
        /// <summary>
        /// 获得桌面文件夹
        /// </summary>
        internal static void GetDesktopShellFolder(ref IShellFolder shellFolder)
        {
            IntPtr ptrShellFolder = IntPtr.Zero;
            API.SHGetDesktopFolder(out ptrShellFolder);
            shellFolder = (IShellFolder)Marshal.GetObjectForIUnknown(ptrShellFolder);
            // GetObjectForIUnknown takes its own reference for the wrapper, so the raw reference
            // from SHGetDesktopFolder can be released at once while the wrapper keeps the folder
            // alive.
            Marshal.Release(ptrShellFolder);
        }
        /// <summary>
        /// 由PIDL获得文件夹对象
        /// </summary>
        internal static void GetShellFolder(IntPtr pidl, ref IShellFolder shellFolder)
        {
            Const vconst = new Const();
            int iRes;
            IntPtr ptrEnum = IntPtr.Zero;
            IntPtr pidlTemp = IntPtr.Zero;
            IntPtr pidlTempNext = IntPtr.Zero;
            IntPtr ptrshellFolder = IntPtr.Zero;
            List<IntPtr> allPidls = new List<IntPtr>();
            // The absolute PIDL is split into single-item clones. The loop ends at the zero-size
            // terminator, so a three-level PIDL such as Computer\C:\Windows yields three entries
            // in allPidls.
            pidlTemp = PIDL.ILCloneFirst(pidl);
            allPidls.Add(pidlTemp);
            pidlTempNext = PIDL.ILGetNext(pidl);
            while (PIDL.ItemIDSize(pidlTempNext) > 0)
            {
                pidlTemp = PIDL.ILCloneFirst(pidlTempNext);
                allPidls.Add(pidlTemp);
                pidlTempNext = PIDL.ILGetNext(pidlTempNext);
            }
            IntPtr ptrParent = System.IntPtr.Zero;
            // Binding to the parent of the first single item gives the desktop folder, which is
            // the starting point for the walk down.
            API.SHBindToParent(allPidls[0], ref vconst.IID_IShellFolder, out ptrshellFolder, out ptrParent);
            shellFolder = (IShellFolder)Marshal.GetObjectForIUnknown(ptrshellFolder);
            Marshal.Release(ptrshellFolder);
            // Each step binds the current folder to its next child, so after a full pass
            // shellFolder names the whole PIDL. If a bind fails, the loop stops and shellFolder
            // stays at the deepest folder reached.
            for (int i = 0; i < allPidls.Count; i++)
            {
                pidlTemp = allPidls[i];
                Guid iidShellFolder = vconst.IID_IShellFolder;
                iRes = shellFolder.BindToObject(pidlTemp, IntPtr.Zero, ref iidShellFolder, out ptrshellFolder);
                if (iRes != vconst.S_OK)
                {
                    break;
                }
                shellFolder = (IShellFolder)Marshal.GetObjectForIUnknown(ptrshellFolder);
                Marshal.Release(ptrshellFolder);
            }
            // The clones are only needed during BindToObject, so all of them are freed once the
            // walk ends.
            foreach (IntPtr item in allPidls)
            {
                if (item != System.IntPtr.Zero)
                    Marshal.FreeCoTaskMem(item);
            }
            allPidls.Clear();
        }

        /// <summary>
        /// Returns true only when the item reports FILESYSTEM but not STORAGE. Each requested flag
        /// is preset in psfgao because GetAttributesOf treats it as in/out.
        /// </summary>
        internal static bool conflictWithArmadillo(IShellFolder shellFolder, IntPtr pidl)
        {
            bool result = false;
            Types.SFGAO psfgao;
            psfgao = Types.SFGAO.FILESYSTEM;
            shellFolder.GetAttributesOf(1, new IntPtr[] { pidl }, ref psfgao);
            // OR-ing a flag into a value leaves it unchanged exactly when that flag is already
            // set.
            if ((psfgao | Types.SFGAO.FILESYSTEM) == psfgao)
            {
                psfgao = Types.SFGAO.STORAGE;
                shellFolder.GetAttributesOf(1, new IntPtr[] { pidl }, ref psfgao);
                if ((psfgao | Types.SFGAO.STORAGE) != psfgao)
                {
                    result = true;
                }
            }
            return result;
        }
        /// <summary>
        /// 获取指定目录下所以非文件的子目录
        /// </summary>
        internal static List<string> GetSubFolders(IntPtr pidl)
        {
            // If anything throws, the message goes to the console and the folders collected so far
            // are still returned.
            List<string> subFolders = new List<string>();
            IShellFolder tempFolder = null;
            try
            {
                IntPtr ptrEnum = IntPtr.Zero;
                IEnumIDList iidList = null;
                GetShellFolder(pidl, ref tempFolder);
                IntPtr pidlTemp;
                int pceltFetched, iRes;
                Const vconst = new Const();
                iRes = tempFolder.EnumObjects(IntPtr.Zero, Types.SHCONTF.FOLDERS, out ptrEnum);
                if (iRes == vconst.S_OK)
                {
                    iidList = (IEnumIDList)Marshal.GetObjectForIUnknown(ptrEnum);
                    // Each call fetches one child PIDL relative to tempFolder. The loop stops on
                    // S_FALSE or when nothing was fetched.
                    while (iidList.Next(1, out pidlTemp, out pceltFetched) == vconst.S_OK && pceltFetched == 1)
                    {
                        if (!conflictWithArmadillo(tempFolder, pidlTemp))
                        {
                            string path = "";
                            ExtractPath(tempFolder, pidlTemp, ref path);
                            // Children whose parsing name is not a real directory, including the
                            // empty result from ExtractPath, are left out.
                            if (Directory.Exists(path))
                            {
                                subFolders.Add(path);
                            }
                        }
                        // Each enumerated PIDL belongs to this method and is freed after it is
                        // checked.
                        Marshal.FreeCoTaskMem(pidlTemp);
                    }
                    if (iidList != null)
                    {
                        Marshal.ReleaseComObject(iidList);
                        Marshal.Release(ptrEnum);
                    }
                }
                Marshal.ReleaseComObject(tempFolder);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }

            return subFolders;
        }
        /// <summary>
        /// 获取某个文件或文件夹的显示名
        /// </summary>
        internal static void ExtractDisplayName(IShellFolder psf, IntPtr pidl, ref string DisplayName)
        {
            Const vConst = new Const();
            // The block holds the STRRET: a 4-byte type field followed by MAX_PATH wide
            // characters. The type field is zeroed first.
            IntPtr ptrStrRet = Marshal.AllocCoTaskMem(vConst.MAX_PATH * 2 + 4);
            Marshal.WriteInt32(ptrStrRet, 0, 0);
            StringBuilder sbName = new StringBuilder(vConst.MAX_PATH);
            // INFOLDER asks for the item's name relative to its folder. StrRetToBuf copies that
            // name into sbName whatever form the STRRET holds.
            if (psf.GetDisplayNameOf(pidl, Types.SHGNO.INFOLDER, ptrStrRet) == vConst.S_OK)
            {
                API.StrRetToBuf(ptrStrRet, pidl, sbName, vConst.MAX_PATH);
            }
            Marshal.FreeCoTaskMem(ptrStrRet);
            DisplayName = string.IsNullOrEmpty(sbName.ToString()) ? "" : sbName.ToString();
        }

        /// <summary>
        /// 通过一个非文件对象获得它的文件系统中的路径
        /// </summary>
        internal static void ExtractPath(IShellFolder psf, IntPtr pidl, ref string Path)
        {
            // Uses FORPARSING, which for file system items gives a full path. An exception is
            // shown in a message box and treated as S_FALSE.
            Const vConst = new Const();
            IntPtr iRes;
            StringBuilder sbName = new StringBuilder(vConst.MAX_PATH);
            IntPtr ptrStrRet = Marshal.AllocCoTaskMem(vConst.MAX_PATH * 2 + 4);
            Marshal.WriteInt32(ptrStrRet, 0, 0);
            try
            {
                iRes= (IntPtr)psf.GetDisplayNameOf(pidl, Types.SHGNO.FORPARSING, ptrStrRet);
            }
            catch (Exception ex)
            {
               MessageBox.Show(ex.ToString()); 
                iRes = (System.IntPtr)vConst.S_FALSE;
            }
           
            if (iRes.ToInt32() == vConst.S_OK)
            {
                API.StrRetToBuf(ptrStrRet, pidl, sbName, vConst.MAX_PATH);
            }
            Marshal.FreeCoTaskMem(ptrStrRet);
            // When the call fails, Path is set to an empty string, so callers never see a value
            // left over from before.
            if (iRes.ToInt32() == vConst.S_OK)
            {
                Path = string.IsNullOrEmpty(sbName.ToString()) ? "" : sbName.ToString();
            }
            else
            {
                Path = "";
            }
        }
    }
}
