/*
 * Holds one video frame in a pinned array that also serves as the pixel memory of a 24-bit Bitmap,
 * so frames native code writes through FillBufferPtrs show up in the bitmap without a copy. A
 * frame in UYVY format is turned into a separate RGB bitmap by a native conversion into a
 * temporary buffer. A buffer can also be built by scaling an existing bitmap into one.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace DrareLio.Core
{
  public class VideoBuffer : StreamBuffer
  {
    internal class ImportedFunctions
    {
      [DllImport("mdspproc.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "wGetBufferBitmap")]
      public static extern int dll_GetBufferBitmap(
        [In, Out] ref StreamBufferPtr streamBuffer,
        IntPtr bitmapData,
        int bitmapDataSize);
    }
    
    public enum Format { None = 0, RGB24 = 1, UYVY422 = 2 };

    private Bitmap _bitmap = null;
    private Size _frameSize = new Size(0, 0);

    public Format format = Format.None;

    public VideoBuffer(int frameWidth, int frameHeight)
      : base(StreamType.video)
    {
      Resize(frameWidth, frameHeight);
    }

    /// <summary>
    /// An empty newSize keeps the source size; otherwise the source is scaled bilinearly into this
    /// buffer's own memory, and the result is marked as valid RGB24.
    /// </summary>
    public VideoBuffer(Bitmap bmpSource, Size newSize)
      : base(StreamType.video)
    {
      Size size;
      if (!newSize.IsEmpty)
        size = newSize;
      else
        size = bmpSource.Size;

      Resize(size.Width, size.Height);

      Graphics g = Graphics.FromImage(_bitmap);
      g.InterpolationMode = InterpolationMode.Bilinear;
      g.DrawImage(bmpSource,
        new Rectangle(0, 0, size.Width, size.Height),
        new Rectangle(0, 0, bmpSource.Size.Width, bmpSource.Size.Height),
        GraphicsUnit.Pixel);
      valid = true;
      format = Format.RGB24;
      g.Dispose();
    }

    public VideoBuffer Copy()
    {
      VideoBuffer result = new VideoBuffer(_frameSize.Width, _frameSize.Height);
      getArray().CopyTo(result.getArray(),0);
      result.format = format;
      result.timestamp = timestamp;
      result.valid = valid;
      return result;
    }

    public Size getSize()
    {
      return _frameSize;
    }

    /// <summary>
    /// The temporary buffer's bitmap points into memory that its Dispose releases, so it is copied
    /// into a new Bitmap first; the caller owns the result.
    /// </summary>
    private Bitmap convertUYVYtoRGB24()
    {
      VideoBuffer vc = new VideoBuffer(getSize().Width, getSize().Height);
      StreamBufferPtr bufSrc = new StreamBufferPtr();
      FillBufferPtrs(ref bufSrc);
      StreamBufferPtr bufDest = new StreamBufferPtr();
      vc.FillBufferPtrs(ref bufDest);

      // call conversion
      ImportedFunctions.dll_GetBufferBitmap(
        ref bufSrc,
        bufDest.videoData,
        bufDest.videoDataSize);

      vc.format = Format.RGB24;
      vc.valid = true;
      Bitmap result = new Bitmap(vc.getBitmap());
      vc.Dispose();

      return result;
    }

    public Bitmap getBitmap()
    {
      if (valid)
        switch (format)
        {
          case Format.RGB24:
              return _bitmap;
          case Format.UYVY422:
              return convertUYVYtoRGB24();
        }
      return null;
    }

    private void Resize(int frameWidth, int frameHeight)
    {
      // Example: width 641 gives 1923 bytes of pixels, and (1923 + 3) & ~3 = 1924, a row stride
      // that is a multiple of 4 as the Bitmap constructor requires.
      int w = (frameWidth * 3 + 3) & ~3; // width rounded up to 4
      alloc(w * frameHeight);

      _bitmap = new Bitmap(
                          frameWidth, frameHeight,
                          w,
                          System.Drawing.Imaging.PixelFormat.Format24bppRgb,
                          _gch.AddrOfPinnedObject());
      _frameSize.Width = frameWidth;
      _frameSize.Height = frameHeight;
    }

    public override void FillBufferPtrs(ref StreamBufferPtr bufferPtr)
    {
      bufferPtr.videoData = _gch.AddrOfPinnedObject();
      bufferPtr.videoDataSize = getArray().Length;
      bufferPtr.frameWidth = _frameSize.Width;
      bufferPtr.frameHeight = _frameSize.Height;
    }

    /// <summary>
    /// The bitmap refers to the pinned array, so it is disposed before the base class Dispose runs.
    /// </summary>
    public override void Dispose()
    {
      _bitmap.Dispose();
      base.Dispose();
    }
  }
}
