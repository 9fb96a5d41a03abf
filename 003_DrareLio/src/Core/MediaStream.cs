/*
 * Wraps a native media handle so a file, device or URL can be read one buffer at a time into
 * pinned managed buffers for original video, enhanced video, audio and data; CUDA separately
 * fetches the total GPU memory once and caches it. Open must come first: it fetches stream info,
 * sizes the video buffers from it and records the calling thread, after which Close, Read and Seek
 * throw when called from any other thread. Each Read first rebuilds the video buffers if the
 * native output size changed, passes their pointers in, and updates only the buffers of the type
 * the native side reports as filled. Errors are checked with Common.CheckResult after most native
 * calls.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.IO;
using DraneNia.Core;
using DrareLio.Core;

namespace DrareLio.Core
{
  public class CUDA
  {
    private static int GetGPUMemory()
    {
      int memory = 0;
      ImportedFunctions.dll_GetGPUMemory(ref memory);
      return memory;
    }

    /// <summary>
    /// -1 marks the value as not yet fetched; the first TotalGPUMemory read calls into the native
    /// library and later reads return the cached number.
    /// </summary>
    private static int _totalGPUMemory = -1;
    public static int TotalGPUMemory 
    { 
      get 
        { 
          if (_totalGPUMemory<0) 
          {
            _totalGPUMemory = GetGPUMemory();
          }
          return _totalGPUMemory; 
        }
    }

    internal class ImportedFunctions
    {
      [DllImport("mdspproc.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "wGetGPUMemory")]
      public static extern int dll_GetGPUMemory(ref int totalGPUMemory);
    }
  }

  public class MediaStream : IDisposable
  {
    /// <summary>
    /// All four buffers stay null until the first Open creates them, so Close and Dispose test them
    /// for null.
    /// </summary>
    VideoBuffer _videoBufferOriginal = null;
    VideoBuffer _videoBufferEnhanced = null;
    AudioBuffer _audioBuffer = null;
    DataBuffer _dataBuffer = null;

    internal class ImportedFunctions
    {
      [DllImport("mdspproc.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "wCreate")]
      public static extern int dll_Create([In, Out]ref IntPtr hCore, int traceLevel);

      [DllImport("mdspproc.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "wDestroy")]
      public static extern int dll_Destroy(IntPtr hCore);

      [DllImport("mdspproc.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "wOpen", CharSet = CharSet.Unicode)]
      public static extern int dll_Open(IntPtr hCore, int streamType, string fileName);

      [DllImport("mdspproc.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "wReopen")]
      public static extern int dll_Reopen(IntPtr _hCore);

      [DllImport("mdspproc.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "wClose")]
      public static extern int dll_Close(IntPtr hCore);

      [DllImport("mdspproc.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "wRead")]
      public static extern int dll_Read(IntPtr hCore,
          bool rgb24,
          bool readnext,
          [In, Out]ref StreamBufferPtr bufferOrig,
          [In, Out]ref StreamBufferPtr bufferEnh);

      [DllImport("mdspproc.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "wSeek")]
      public static extern int dll_Seek(IntPtr hCore, double timestamp);

      [DllImport("mdspproc.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "wGetPos")]
      public static extern int dll_GetPos(IntPtr hCore, ref double timestamp);

      [DllImport("mdspproc.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "wStartCapture")]
      public static extern int dll_StartCapture(IntPtr hCore, string origFile, string enhFile);

      [DllImport("mdspproc.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "wStopCapture")]
      public static extern int dll_StopCapture(IntPtr hCore);

      [DllImport("mdspproc.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "wGetStreamInfo")]
      public static extern int dll_GetStreamInfo(IntPtr hCore, [In, Out] StreamInfo streamInfo);

      [DllImport("mdspproc.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "wQueryStreamInfo")]
      public static extern int dll_QueryStreamInfo(IntPtr hCore, [In, Out] StreamInfo streamInfo);

      [DllImport("mdspproc.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "wGetFormatInfo")]
      public static extern int dll_GetFormatInfo(IntPtr hCore, [In, Out] ref FormatInfoUnmanaged formatInfo);

      [DllImport("mdspproc.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "wGetPreviewFilterConfig")]
      public static extern int dll_GetPreviewFilterConfig(IntPtr hCore, [In, Out] ref IntPtr hFilters, int streamType);

      [DllImport("mdspproc.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "wSetPreviewFilterConfig")]
      public static extern int dll_SetPreviewFilterConfig(IntPtr hCore, IntPtr hFilters, int streamType);
    }

    /// <summary>
    /// Set by Open from the file name, and switched to DirectShow when opening as WMV fails.
    /// </summary>
    public StreamSourceType _streamType;
    public bool _canSeek = false;
    /// <summary>
    /// Managed id of the thread that completed the last Open; 0 means no Open yet, and
    /// CheckCrossThreadCall then lets any thread through.
    /// </summary>
    int _threadId = 0;

    /// <summary>
    /// Native handle from dll_Create; Dispose sets it to zero, which makes Close, GetPos and
    /// GetStreamInfo skip their native calls.
    /// </summary>
    private IntPtr _hCore = new IntPtr(0);
    public MediaInfo _streamInfo = new MediaInfo();
    /// <summary>
    /// The opened name; an empty string means nothing is open, which is what Opened reports.
    /// </summary>
    private string _name = "";

    private Size _videoSize = new Size();

    /// <summary>
    /// The native handle is created at once, so every instance owns a native object that Dispose
    /// must release; 1 is passed as the trace level.
    /// </summary>
    public MediaStream()
    {
      ImportedFunctions.dll_Create(ref _hCore, 1);
      Common.CheckResult();
    }

    public bool Opened
    {
      get { return _name != ""; }
    }

    public Size VideoSize { get { return _videoSize; } }
    public void Open(string fileName)
    {
      // Clearing the name first keeps Opened false if any step below throws.
      _name = "";

      _streamType = GetStreamType(fileName);

      _canSeek = !(fileName.IndexOf("://") >= 0);

      try
      {
        ImportedFunctions.dll_Open(_hCore, (int)_streamType, fileName);
        Common.CheckResult();
      }
      catch (Exception e)
      {
        // Only a WMV type gets a second attempt, opened again as DirectShow; for any other type
        // the first failure is rethrown.
        if (_streamType == StreamSourceType.WMV)
        {
          _streamType = StreamSourceType.DirectShow;
          ImportedFunctions.dll_Open(_hCore, (int)_streamType, fileName);
          Common.CheckResult();
        }
        else
          throw e;
      }

      // The name is set before GetStreamInfo because that method copies _name into the returned
      // Format.name.
      _name = fileName;

      _streamInfo = GetStreamInfo();
      Common.CheckResult();

      _videoSize = GetVideoSize();

      // The buffers of a file opened before are freed before they are replaced; the data buffer
      // is made last, so once it exists all four do.
      if (_dataBuffer != null)
      {
        _videoBufferOriginal.Dispose();
        _videoBufferEnhanced.Dispose();
        _audioBuffer.Dispose();
        _dataBuffer.Dispose();
      }

      // Both video buffers take their size from the stream info; Read rebuilds them later if the
      // native output size differs.
      _videoBufferOriginal = new VideoBuffer(_streamInfo.Video.Width, _streamInfo.Video.Height);
      _videoBufferEnhanced = new VideoBuffer(_streamInfo.Video.Width, _streamInfo.Video.Height);
      _audioBuffer = new AudioBuffer();
      // The data buffer starts with a 1024 by 768 rectangle, which every data Read replaces with
      // the one the native side returns.
      _dataBuffer = new DataBuffer(new Rectangle(0, 0, 1024, 768));

      _threadId = Thread.CurrentThread.ManagedThreadId;
    }

    /// <summary>
    /// Reopens the current source on the same handle, leaving the name, buffers and stream info as
    /// they are; it has no cross-thread check.
    /// </summary>
    internal void Reopen()
    {
      ImportedFunctions.dll_Reopen(_hCore);
      Common.CheckResult();
    }

    // This method will guess the stream type based on the filename.
    // Called by Open only to determine which one to open.
    StreamSourceType GetStreamType(string fileName)
    {
      if (fileName.StartsWith("dev://", StringComparison.Ordinal))
      {
        return StreamSourceType.DirectShow;
      }
      else if (fileName.StartsWith("mms://", StringComparison.Ordinal))
      {
        return StreamSourceType.DirectShow;
      }
      else if (fileName.StartsWith("http://", StringComparison.Ordinal))
      {
        if (Path.GetExtension(fileName) == ".wmv" || Path.GetExtension(fileName) == ".asf")
        {
          return StreamSourceType.DirectShow;
        }
      }
      if (fileName.StartsWith("rtsp://", StringComparison.Ordinal))
      {
        return StreamSourceType.DirectShow;
      }

      return StreamSourceType.DirectShow;
    }

    /// <summary>
    /// Keeps the buffers allocated but marks the stream info and both video buffers invalid, so
    /// getBitmap returns null until the next video Read; audio and data buffers keep their flags.
    /// </summary>
    public void Close()
    {
      CheckCrossThreadCall();

      _name = "";
      if (_hCore != (IntPtr)0)
      {
        ImportedFunctions.dll_Close(_hCore);
      }

      _streamInfo.Video.valid = false;
      _streamInfo.Audio.valid = false;

      if (_videoBufferOriginal != null)
        _videoBufferOriginal.valid = false;

      if (_videoBufferEnhanced != null)
        _videoBufferEnhanced.valid = false;
    }
    /// <summary>
    /// Throws only once an Open has recorded a thread and the caller is a different one.
    /// </summary>
    private void CheckCrossThreadCall()
    {
      if ((_threadId != 0) && (_threadId != Thread.CurrentThread.ManagedThreadId))
        throw new InvalidOperationException("Cross thread call on MediaStream not permitted");
    }

    /// <summary>
    /// Only the enhanced buffer's size is compared, since both video buffers are made with the same
    /// size. When it differs, both are disposed and rebuilt, so a VideoBuffer fetched with
    /// getBuffer before a Read may be a disposed object after it.
    /// </summary>
    private void ResizeVideoBuffers()
    {
      VideoStreamInfo info = new VideoStreamInfo();
      ImportedFunctions.dll_QueryStreamInfo(_hCore, info);
      Common.CheckResult();
      Size vbsize = _videoBufferEnhanced.getSize();
      if ((vbsize.Width != info.Width) || (_videoBufferEnhanced.getSize().Height != info.Height))
      {
        _videoBufferOriginal.Dispose();
        _videoBufferOriginal = new VideoBuffer(info.Width, info.Height);

        _videoBufferEnhanced.Dispose();
        _videoBufferEnhanced = new VideoBuffer(info.Width, info.Height);
      }
    }

    #region Buffers
    /// <summary>
    /// For video the buffer type picks the enhanced buffer, and any other value gets the original
    /// one. An unknown stream type gives null, as does every type before the first Open.
    /// </summary>
    public StreamBuffer getBuffer(StreamType type, BufferType bufType)
    {
      switch (type)
      {
        case StreamType.video: if (bufType == BufferType.enhanced) return _videoBufferEnhanced; else return _videoBufferOriginal;
        case StreamType.audio: return _audioBuffer;
        case StreamType.data: return _dataBuffer;
      }
      return null;
    }

    public VideoBuffer getVideoBuffer(BufferType bufType)
    {
      return (VideoBuffer)getBuffer(StreamType.video, bufType);
    }

    /// <summary>
    /// For RGB24 this is the buffer's own bitmap, which the next Read overwrites in place; for UYVY
    /// it is a newly converted bitmap. Invalid buffers give null.
    /// </summary>
    public Bitmap getBufferBitmap(BufferType type)
    {
      VideoBuffer vi = (VideoBuffer)getBuffer(StreamType.video, type);
      if (vi != null)
        return vi.getBitmap();
      return null;
    }
    #endregion

    /// <summary>
    /// rgb24 goes to the native read and also sets the format recorded on both video buffers;
    /// readnext is passed through unchanged.
    /// </summary>
    public StreamType Read(bool rgb24, bool readnext)
    {
      CheckCrossThreadCall();
      ResizeVideoBuffers();

      StreamBufferPtr bufferOrig = new StreamBufferPtr();
      StreamBufferPtr bufferEnh = new StreamBufferPtr();

      _videoBufferOriginal.FillBufferPtrs(ref bufferOrig);
      _videoBufferEnhanced.FillBufferPtrs(ref bufferEnh);
      // The audio and data pointers go into the original buffer's struct next to its video
      // pointer, so one struct carries all three targets, and the enhanced struct carries only
      // video.
      _audioBuffer.FillBufferPtrs(ref bufferOrig);
      _dataBuffer.FillBufferPtrs(ref bufferOrig);

      ImportedFunctions.dll_Read(_hCore, rgb24, readnext, ref bufferOrig, ref bufferEnh);

      // The native side reports in bufferOrig.type which kind of buffer it filled; only the
      // matching managed buffers get new valid, timestamp and size values. A returned video size
      // of 0 marks that buffer invalid, e.g. when no enhanced frame was produced.
      switch ((StreamType)bufferOrig.type)
      {
        case StreamType.video:
          _videoBufferOriginal.valid = bufferOrig.videoDataSize > 0;
          _videoBufferOriginal.format = rgb24 ? VideoBuffer.Format.RGB24 : VideoBuffer.Format.UYVY422;
          _videoBufferOriginal.timestamp = bufferOrig.timestamp;

          _videoBufferEnhanced.valid = bufferEnh.videoDataSize > 0;
          _videoBufferEnhanced.format = rgb24 ? VideoBuffer.Format.RGB24 : VideoBuffer.Format.UYVY422;
          _videoBufferEnhanced.timestamp = bufferEnh.timestamp;
          break;
        case StreamType.audio:
          _audioBuffer.valid = bufferOrig.audioDataSize > 0;
          _audioBuffer.timestamp = bufferOrig.timestamp;
          _audioBuffer.numBytes = bufferOrig.audioDataSize;
          break;
        case StreamType.data:
          _dataBuffer.valid = bufferOrig.subsDataSize > 0;
          _dataBuffer.timestamp = bufferOrig.timestamp;
          _dataBuffer.setRect(new Rectangle(bufferOrig.x, bufferOrig.y, bufferOrig.frameWidth, bufferOrig.frameHeight));
          break;
      }

      // Errors from the read are checked only after the flags above have been set from the
      // returned structs.
      Common.CheckResult();

      // StreamType.none is what the player treats as end of stream.
      return (StreamType)bufferOrig.type;
    }

    /// <summary>
    /// On a source that cannot seek, the native seek is skipped but the result check still runs.
    /// </summary>
    public void Seek(double timestamp)
    {
      CheckCrossThreadCall();
      if (_canSeek)
      {
        ImportedFunctions.dll_Seek(_hCore, timestamp);
      }
      Common.CheckResult();
    }

    /// <summary>
    /// Gives the position the native side reports, which the player treats as seconds, or 0.0
    /// without a handle; there is no cross-thread check here.
    /// </summary>
    public double GetPos()
    {
      double timestamp = 0.0;
      if (_hCore != (IntPtr)0)
      {
        ImportedFunctions.dll_GetPos(_hCore, ref timestamp);
      }
      return timestamp;
    }

    /// <summary>
    /// Uses the same query call as ResizeVideoBuffers, so VideoSize matches the size Read allocates
    /// buffers for.
    /// </summary>
    private Size GetVideoSize()
    {
      VideoStreamInfo info = new VideoStreamInfo();
      ImportedFunctions.dll_QueryStreamInfo(_hCore, info);
      Common.CheckResult();
      return new Size(info.Width, info.Height);
    }
    /// <summary>
    /// The two 256-byte unmanaged blocks are string targets the native call writes into, and the
    /// finally frees them even when a check throws. Format.name is taken from _name, not from the
    /// native name block. Returns null when there is no handle.
    /// </summary>
    public MediaInfo GetStreamInfo()
    {
      MediaInfo mediaInfo = null;
      if (_hCore != (IntPtr)0)
      {
        FormatInfoUnmanaged formatInfo = new FormatInfoUnmanaged();
        formatInfo.name = Marshal.AllocCoTaskMem(256);
        formatInfo.format = Marshal.AllocCoTaskMem(256);
        try
        {
          ImportedFunctions.dll_GetFormatInfo(_hCore, ref formatInfo);
          Common.CheckResult();

          mediaInfo = new MediaInfo();
          mediaInfo.Format.name = _name;
          mediaInfo.Format.format = Marshal.PtrToStringAnsi(formatInfo.format);
          mediaInfo.Format.duration = formatInfo.duration;
          ImportedFunctions.dll_GetStreamInfo(_hCore, mediaInfo.Video);
          Common.CheckResult();
          ImportedFunctions.dll_GetStreamInfo(_hCore, mediaInfo.Audio);
          Common.CheckResult();
        }
        finally
        {
          Marshal.FreeCoTaskMem(formatInfo.name);
          Marshal.FreeCoTaskMem(formatInfo.format);
        }
      }

      return mediaInfo;
    }

    /// <summary>
    /// Opens a temporary stream on the calling thread and returns the info it read; the finally
    /// closes and disposes the stream even when Open throws.
    /// </summary>
    static public MediaInfo GetStreamInfo(string fileName)
    {
      MediaInfo mediaInfo;
      DrareLio.Core.MediaStream MediaStream = new MediaStream();
      try
      {
        MediaStream.Open(fileName);
        mediaInfo = MediaStream._streamInfo;
      }
      finally
      {
        MediaStream.Close();
        MediaStream.Dispose();
      }
      return mediaInfo;
    }

    /// <summary>
    /// Passes both file names to the native capture call; unlike Read, there is no cross-thread
    /// check.
    /// </summary>
    public void StartCapture(string origFile, string enhFile)
    {
      ImportedFunctions.dll_StartCapture(_hCore, origFile, enhFile);
      Common.CheckResult();
    }

    public void StopCapture()
    {
      ImportedFunctions.dll_StopCapture(_hCore);
      Common.CheckResult();
    }

    /// <summary>
    /// The native call fills in a filter handle, and a zero handle yields null instead of a
    /// FilterConfig. The stream type argument is the constant 1.
    /// </summary>
    public FilterConfig GetFilterConfig()
    {
      IntPtr hFilters = new IntPtr(0);
      ImportedFunctions.dll_GetPreviewFilterConfig(_hCore, ref hFilters, 1);
      Common.CheckResult();
      if (hFilters != new IntPtr(0))
        return new FilterConfig(hFilters);
      else
        return null;
    }

    /// <summary>
    /// After the filters change, the cached size is read again so that VideoSize follows the native
    /// output; the buffers themselves are rebuilt on the next Read.
    /// </summary>
    public void SetFilterConfig(FilterConfig filterConfig)
    {
      ImportedFunctions.dll_SetPreviewFilterConfig(_hCore, filterConfig.Handle, 1);
      Common.CheckResult();

      _videoSize = GetVideoSize();
    }

    /// <summary>
    /// Frees the buffers before destroying the native handle, then zeroes the handle so that later
    /// Close or GetPos calls skip native code.
    /// </summary>
    public void Dispose()
    {
      if (_videoBufferOriginal != null)
        _videoBufferOriginal.Dispose();

      if (_videoBufferEnhanced != null)
        _videoBufferEnhanced.Dispose();

      if (_audioBuffer != null)
        _audioBuffer.Dispose();

      if (_dataBuffer != null)
        _dataBuffer.Dispose();

      if (_hCore != (IntPtr)0)
        ImportedFunctions.dll_Destroy(_hCore);

      _hCore = (IntPtr)0;
    }
  }
}
