/*
 * Holds one block of audio in a pinned fixed-size array: Read hands native code its address and
 * full length, and Clone copies the array, the filled byte count, timestamp and valid flag.
 */
using System;

namespace DrareLio.Core
{
  public class AudioBuffer : StreamBuffer
  {
    public int numBytes = 0;

    public AudioBuffer()
      : base(StreamType.audio)
    {
      alloc(256000);
    }

    public override void FillBufferPtrs(ref StreamBufferPtr bufferPtr)
    {
      bufferPtr.audioData = _gch.AddrOfPinnedObject();
      bufferPtr.audioDataSize = getArray().Length;
    }

    public AudioBuffer Clone()
    {
      AudioBuffer result = new AudioBuffer();
      
      Array.Copy(getArray(),result.getArray(),getArray().Length);

      result.numBytes = numBytes;
      result.timestamp = timestamp;
      result.valid = valid;
      return result;
    }
  }
}
