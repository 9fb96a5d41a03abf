using System;
using System.Runtime.InteropServices;

namespace DrareLio.Shell
{
    /// <summary>
    /// Item ID lists: each item starts with its size in 2 bytes, and an item of size 0 ends the
    /// list.
    /// </summary>
    public static class PIDL
    {
        public static int ItemIDSize(IntPtr pidl)
        {
            if (pidl == IntPtr.Zero) { return 0; }
            return (ushort)Marshal.ReadInt16(pidl);
        }

        /// <summary>
        /// Size of the whole list, without the ending item.
        /// </summary>
        public static int ItemIDListSize(IntPtr pidl)
        {
            int size = 0;
            while (ItemIDSize(pidl) > 0)
            {
                size += ItemIDSize(pidl);
                pidl = ILGetNext(pidl);
            }
            return size;
        }

        /// <summary>
        /// The item after the first one (the ending item for the last), or zero at the end.
        /// </summary>
        public static IntPtr ILGetNext(IntPtr pidl)
        {
            int size = ItemIDSize(pidl);
            return size == 0 ? IntPtr.Zero : new IntPtr(pidl.ToInt64() + size);
        }

        /// <summary>
        /// A new one-item list holding a copy of the first item; freed with FreeCoTaskMem.
        /// </summary>
        public static IntPtr ILCloneFirst(IntPtr pidl)
        {
            int size = ItemIDSize(pidl);
            IntPtr clone = Marshal.AllocCoTaskMem(size + 2);
            byte[] item = new byte[size];
            if (size > 0)
            {
                Marshal.Copy(pidl, item, 0, size);
                Marshal.Copy(item, 0, clone, size);
            }
            Marshal.WriteInt16(clone, size, 0);
            return clone;
        }

        /// <summary>
        /// Ends the list in place before its last item; false when the list is already empty.
        /// </summary>
        public static bool ILRemoveLastID(ref IntPtr pidl)
        {
            if (ItemIDSize(pidl) == 0) { return false; }
            IntPtr last = pidl;
            for (IntPtr next = ILGetNext(pidl); ItemIDSize(next) > 0; next = ILGetNext(next))
            {
                last = next;
            }
            Marshal.WriteInt16(last, 0);
            return true;
        }

        /// <summary>
        /// True when child lies below parent: parent's items begin child's list, and child has
        /// more of them.
        /// </summary>
        public static bool IsParent(IntPtr parent, IntPtr child)
        {
            if (parent == IntPtr.Zero || child == IntPtr.Zero) { return false; }
            int size = ItemIDListSize(parent);
            if (ItemIDListSize(child) <= size) { return false; }
            byte[] p = new byte[size];
            byte[] c = new byte[size];
            Marshal.Copy(parent, p, 0, size);
            Marshal.Copy(child, c, 0, size);
            for (int i = 0; i < size; i++)
            {
                if (p[i] != c[i]) { return false; }
            }
            return true;
        }
    }
}
