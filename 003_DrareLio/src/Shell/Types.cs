using System;
using System.Runtime.InteropServices;

namespace DrareLio.Shell.Types
{
    /// <summary>
    /// Special folders asked of SHGetSpecialFolderPath and SHGetSpecialFolderLocation.
    /// </summary>
    public enum CSIDL
    {
        DESKTOP = 0x0000,
        MYVIDEO = 0x000e,
        DRIVES = 0x0011,
        PROFILE = 0x0028
    }

    /// <summary>
    /// What IShellFolder.EnumObjects lists.
    /// </summary>
    [Flags]
    public enum SHCONTF
    {
        FOLDERS = 0x0020,
        STORAGE = 0x0800
    }

    /// <summary>
    /// Item attributes; GetAttributesOf keeps, of the bits asked for, those the items have.
    /// </summary>
    [Flags]
    public enum SFGAO : uint
    {
        CANMOVE = 0x00000002,
        STORAGE = 0x00000008,
        LINK = 0x00010000,
        READONLY = 0x00040000,
        FILESYSANCESTOR = 0x10000000,
        FILESYSTEM = 0x40000000,
        CONTENTSMASK = 0x80000000
    }

    /// <summary>
    /// Name forms of IShellFolder.GetDisplayNameOf.
    /// </summary>
    [Flags]
    public enum SHGNO
    {
        INFOLDER = 0x0001,
        FORPARSING = 0x8000
    }

    [Flags]
    public enum SHGFI
    {
        LARGEICON = 0x0000,
        SMALLICON = 0x0001,
        OPENICON = 0x0002,
        PIDL = 0x0008,
        ICON = 0x0100,
        SYSICONINDEX = 0x4000
    }

    [Flags]
    public enum FILE_ATTRIBUTE
    {
        DIRECTORY = 0x0010
    }

    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct SHFILEINFO
    {
        public IntPtr hIcon;
        public int iIcon;
        public uint dwAttributes;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string szDisplayName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public string szTypeName;
    }
}
