using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace DrareLio
{
    public class IconReader
    {
        #region enums
        public enum EnumIconSize
        {
            Large, // 32X32
            Small  // 16X16  	  
        }

        public enum EnumFolderType
        {
            Open,
            Closed
        }
        #endregion

        #region declarations
        [DllImport("user32.dll")]
        private extern static int DestroyIcon(IntPtr hIcon);
        #endregion

        #region public
        /// <summary>
        /// Tries SHGetFileInfo first and, if that fails, falls back to the folder's IExtractIcon
        /// and ExtractIconEx. The result is a managed clone in ico, so the native handles can be
        /// destroyed afterwards.
        /// </summary>
        public static void ExtractIcon(
            IShellFolder psf,
            IntPtr pidl,
            EnumIconSize size,
            EnumFolderType folderType,
            ref Icon ico)
        {
            Shell.Const c = new Shell.Const();

            int icnSize = 0;
            IntPtr res;
            IntPtr hIcon = IntPtr.Zero;
            IExtractIcon iExtractIco = null;

            System.Text.StringBuilder loc = new System.Text.StringBuilder(c.MAX_PATH);

            Shell.Types.SHGFI flags =
                Shell.Types.SHGFI.ICON |
                Shell.Types.SHGFI.PIDL |
                Shell.Types.SHGFI.SYSICONINDEX;

            if (EnumFolderType.Open == folderType)
                flags |=
                    Shell.Types.SHGFI.OPENICON;

            if (EnumIconSize.Small == size)
                flags |=
                    Shell.Types.SHGFI.SMALLICON;
            else
                flags |=
                    Shell.Types.SHGFI.LARGEICON;


            /*
            SHGFI_ICON (0x000000100) -Get the handle of 32x32 or 16X16 icon (see SHGFI_SMALLICON) 
            SHGFI_DISPLAYNAME (0x000000200) -Get the display name 
            SHGFI_TYPENAME (0x000000400) -Get the type name 
            SHGFI_ATTRIBUTES (0x000000800) -Get the item attributes 
            SHGFI_ICONLOCATION (0x000001000) -Get the location of the icon as a path to the file containing the icon, and as an icon index. 
            SHGFI_EXETYPE (0x000002000) -Get the executable type 
            SHGFI_SYSICONINDEX (0x000004000) -Get the index of the system image list the icon is in. 
            SHGFI_LINKOVERLAY (0x000008000) -Overlay shortcut icons 
            SHGFI_SELECTED (0x000010000) -SELECTED Render in the selected state 
            SHGFI_ATTR_SPECIFIED (0x000020000) Return the item attributes specified in dwAttributes; do not fill in all attribute values. 
            SHGFI_LARGEICON (0x000000000) -Large icon. Retrieve a large icon (usually 32 by 32 pixels) 
            SHGFI_SMALLICON (0x000000001) -SMALLICON Retrieve a small icon (usually 16 by 16 pixels) Intersects with OPENICON. 
            SHGFI_OPENICON (0x000000002) -Open icon. Open state of the icon, such as the icon of a open folder 
            SHGFI_SHELLICONSIZE (0x000000004) -Shell size icon. Size recommend by user 
            SHGFI_PIDL (0x000000008) -Indicates that pszPath is the address of an item identifier list instead of a pointer to a null-terminated string. 
            SHGFI_USEFILEATTRIBUTES (0x000000010) -Do not actually access the file. Specify this flag only in conjunction with SHGFI_ATTRIBUTES or SHGFI_EXETYPE. 
            SHGFI_ADDOVERLAYS (0x000000020) -Apply the appropriate overlay to the icon 
            SHGFI_OVERLAYINDEX (0x000000040) -Index of the overlay icon
            */

            //---Call SHGetFileInfo API without accessing the file.
            //   Specify the PIDL instead of the path
            Shell.Types.FILE_ATTRIBUTE dwAttribute = Shell.Types.FILE_ATTRIBUTE.DIRECTORY;

            Shell.Types.SHFILEINFO info = new Shell.Types.SHFILEINFO();
            res = Shell.API.SHGetFileInfo(
                pidl,
                dwAttribute,
                ref info,
                c.cbFileInfo,
                flags);

            // SHGetFileInfo with SHGFI_SYSICONINDEX returns an image list handle on success and 0
            // on failure.
            if (res != IntPtr.Zero)
                hIcon = info.hIcon;
            else
            {

                IntPtr iExtractIconPtr;
                Guid IID_IExtractIcon = c.IID_IExtractIcon;

                //---get the IExtractIcon object for the item---
                res =
                    (IntPtr)psf.GetUIObjectOf(
                    IntPtr.Zero,
                    1,
                    new IntPtr[] { pidl },
                    ref IID_IExtractIcon,
                    IntPtr.Zero,
                    out iExtractIconPtr);

                if (res.ToInt32() == c.S_OK)
                {
                    int flags2 = 0;
                    iExtractIco =
                        (IExtractIcon)Marshal.GetObjectForIUnknown(
                            iExtractIconPtr);

                    //---Get the icon location---
                    res =
                        (IntPtr)iExtractIco.GetIconLocation(
                        0,
                        loc,
                        c.MAX_PATH,
                        ref icnSize,
                        ref flags2);

                    // The COM object is released right after the location is read; only the path
                    // and index are kept.
                    Marshal.ReleaseComObject(iExtractIco);
                }

                if (res.ToInt32() == c.S_OK)
                {
                    string szLoc =
                        string.IsNullOrEmpty(loc.ToString()) ? "" : loc.ToString();

                    res =
                        DoExtractSmallIcon(szLoc, icnSize, ref hIcon);
                }
                else
                    hIcon = info.hIcon;

            }

            // If the clone fails, ico keeps its previous value.
            try
            {
                //---Release and destroy unmanged resources---
                ico = (Icon)Icon.FromHandle(hIcon).Clone();
            }
            catch (Exception)
            {
            }
            finally
            {
                // Both handles are destroyed; where hIcon was copied from info.hIcon, only once.
                if (info.hIcon != hIcon)
                    DestroyIcon(info.hIcon);
                DestroyIcon(hIcon);
            }

        }
        #endregion

        #region private methods
        /// <summary>
        /// Gets one icon from a file by index, using index 0 when the index is out of range but the
        /// file has icons. Returns S_OK or S_FALSE, and sets hIco only on success.
        /// </summary>
        private static IntPtr DoExtractSmallIcon(
            string szIconFile,
            int Index,
            ref IntPtr hIco)
        {
            Shell.Const c = new Shell.Const();
            IntPtr res = (IntPtr)c.S_OK;

            //---Try to retieve the number of icon(s)---
            int nIconTotals = Shell.API.ExtractIconEx(
                szIconFile,
                -1,
                null,
                null,
                0);

            bool canContinue = false;
            // Math.Abs lets a negative resource id through, as long as its size is below the icon
            // count.
            if (Math.Abs(Index) < nIconTotals)
                canContinue = true;
            else if (nIconTotals > 0)
            {
                Index = 0;
                canContinue = true;
            }

            IntPtr[] IconPtrs = new IntPtr[] { IntPtr.Zero };

            //---Get the hIcon for the file if teh call above is successful---
            if (canContinue)
            {
                nIconTotals = Shell.API.ExtractIconEx(
                    szIconFile,
                    Index,
                    null,
                    IconPtrs,
                    1);

                if (nIconTotals <= 0 || IconPtrs == null || hIco == (IntPtr)1)
                {
                    DestroyIcon(hIco);
                    res = (IntPtr)c.S_FALSE;
                }
                else
                    hIco = IconPtrs[0];
            }
            else
                res = (IntPtr)c.S_FALSE;

            return res;
        }
        #endregion
    }
}
