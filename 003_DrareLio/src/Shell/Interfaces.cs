/*
 * Declares the COM interfaces used to walk the shell namespace. An IShellFolder, from
 * SHGetDesktopFolder or SHBindToParent, enumerates its children through EnumObjects, and the
 * IEnumIDList it returns yields child pidls one at a time. GetUIObjectOf can yield an IExtractIcon
 * that gives an item's icon file and index. IMalloc frees pidls that the shell allocated.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace DrareLio
{
    // The shell's COM interfaces, as far as the folder code calls them. Methods a caller does
    // not use are kept only where they hold a place in the method table.

    [ComImport]
    [Guid("000214E6-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IShellFolder
    {
        /// <summary>
        /// PreserveSig keeps each HRESULT as the return value, so a failure comes back as a
        /// negative int instead of a thrown COMException, and callers must test it. The methods
        /// keep the interface's vtable order.
        /// </summary>
        [PreserveSig]
        int ParseDisplayName(IntPtr hwnd, IntPtr pbc, [MarshalAs(UnmanagedType.LPWStr)] string pszDisplayName, ref uint pchEaten, out IntPtr ppidl, ref Shell.Types.SFGAO pdwAttributes);
        [PreserveSig]
        int EnumObjects(IntPtr hwnd, Shell.Types.SHCONTF grfFlags, out IntPtr ppenumIDList);
        [PreserveSig]
        int BindToObject(IntPtr pidl, IntPtr pbc, ref Guid riid, out IntPtr ppv);
        [PreserveSig]
        int BindToStorage(IntPtr pidl, IntPtr pbc, ref Guid riid, out IntPtr ppv);
        [PreserveSig]
        int CompareIDs(IntPtr lParam, IntPtr pidl1, IntPtr pidl2);
        [PreserveSig]
        int CreateViewObject(IntPtr hwndOwner, ref Guid riid, out IntPtr ppv);
        /// <summary>
        /// rgfInOut carries the attribute bits asked for on entry and, on return, the ones that all
        /// cidl items share.
        /// </summary>
        [PreserveSig]
        int GetAttributesOf(int cidl, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] IntPtr[] apidl, ref Shell.Types.SFGAO rgfInOut);
        [PreserveSig]
        int GetUIObjectOf(IntPtr hwndOwner, int cidl, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] IntPtr[] apidl, ref Guid riid, IntPtr rgfReserved, out IntPtr ppv);
        /// <summary>
        /// lpName must point to a caller-allocated STRRET, which StrRetToBuf then turns into text.
        /// </summary>
        [PreserveSig]
        int GetDisplayNameOf(IntPtr pidl, Shell.Types.SHGNO uFlags, IntPtr lpName);
    }

    [ComImport]
    [Guid("000214F2-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEnumIDList
    {
        /// <summary>
        /// Next is the first slot after IUnknown, so declaring only it keeps the layout. Since
        /// rgelt is a single IntPtr, celt must be 1; S_FALSE (1) with zero fetched ends the list.
        /// </summary>
        [PreserveSig]
        int Next(int celt, out IntPtr rgelt, out int pceltFetched);
    }

    [ComImport]
    [Guid("000214FA-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IExtractIcon
    {
        /// <summary>
        /// Fills szIconFile with up to cchMax characters and sets piIndex; that file and index are
        /// what ExtractIconEx takes.
        /// </summary>
        [PreserveSig]
        int GetIconLocation(int uFlags, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder szIconFile, int cchMax, ref int piIndex, ref int pwFlags);
    }

    [ComImport]
    [Guid("00000002-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMalloc
    {
        [PreserveSig]
        IntPtr Alloc(IntPtr cb);
        [PreserveSig]
        IntPtr Realloc(IntPtr pv, IntPtr cb);
        /// <summary>
        /// Alloc, Realloc and Free are declared in vtable order; later methods are left out because
        /// they come after the last slot used.
        /// </summary>
        [PreserveSig]
        void Free(IntPtr pv);
    }
}
