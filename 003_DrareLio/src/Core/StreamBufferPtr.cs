/*
 * Sequential layout keeps the fields in declared order. The struct carries a type, a timestamp,
 * pointer and size pairs for video, audio and subs data, and the frame's position and size.
 */
using System;
using System.Runtime.InteropServices;

namespace DrareLio.Core
{
  public enum BufferType
  {
    original,
    enhanced,
  }

  [StructLayout(LayoutKind.Sequential)]
  public struct StreamBufferPtr
  {
    // VIDEO AND AUDIO
    public int            type;
    public double         timestamp;

    public IntPtr         videoData;
    public int            videoDataSize;

    public IntPtr         audioData;
    public int            audioDataSize;

    public IntPtr         subsData;
    public int            subsDataSize;

    // ADDITIONAL 
    public int            x;
    public int            y;
    public int            frameWidth;
    public int            frameHeight;
  }
}
