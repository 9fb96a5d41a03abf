using System;
using System.Runtime.InteropServices;

namespace DrareLio.Shell
{
    /// <summary>
    /// Values of the shell calls; fields, since the interface ids are passed by ref.
    /// </summary>
    public class Const
    {
        public Guid IID_IShellFolder = new Guid("000214E6-0000-0000-C000-000000000046");
        public Guid IID_IExtractIcon = new Guid("000214FA-0000-0000-C000-000000000046");
        public int S_OK = 0;
        public int S_FALSE = 1;
        public int MAX_PATH = 260;
        public int cbFileInfo = Marshal.SizeOf(typeof(Types.SHFILEINFO));
    }
}
