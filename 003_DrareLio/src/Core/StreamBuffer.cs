/*
 * Base for stream buffers holding a type, timestamp and valid flag over a pinned byte array; a
 * subclass calls alloc, then getArray returns that array and Dispose unpins it.
 */
using System;
using System.Runtime.InteropServices;

namespace DrareLio.Core
{
    public class StreamBuffer : IDisposable
    {
        public StreamType type;
        public double timestamp;
        public bool valid;

        protected GCHandle _gch;

        protected StreamBuffer(StreamType type)
        {
            this.type = type;
        }

        protected void alloc(int size)
        {
            byte[] source = new byte[size];
            // Pinning fixes the array's address so pointers into it stay valid.
            _gch = GCHandle.Alloc(source, GCHandleType.Pinned);
        }

        public virtual void FillBufferPtrs(ref StreamBufferPtr bufferPtr)
        {
        }

        public byte[] getArray()
        {
            return (Byte[])_gch.Target;
        }

        virtual public void Dispose()
        {
            // Skips Free before alloc or on a second Dispose.
            if (_gch.IsAllocated && _gch.Target != null)
            {
                _gch.Free();
            }
        }
    }
}
