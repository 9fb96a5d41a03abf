/*
 * Wraps a pinned byte array as a 24-bit RGB bitmap. The constructor sizes the array from the frame
 * rectangle. getBitmap rebuilds a Bitmap over that memory, and FillBufferPtrs writes its address
 * and length into a StreamBufferPtr's subs fields.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace DrareLio.Core
{
  public class DataBuffer : StreamBuffer
  {
    private Bitmap            _bitmap;
    private Rectangle         _frameRect;

    #region constructor

    public DataBuffer(Rectangle rect) : base(StreamType.data)
    {
      Resize(rect);
    }
    #endregion

    public Rectangle getRect()
    {
      return _frameRect;
    }

    public void setRect(Rectangle rect)
    {
      _frameRect = rect;
    }

    public Bitmap getBitmap()
    {
      if (valid) {
        // Each row is padded to a multiple of four bytes. For example, width 5 gives 15 bytes, and
        // (15 + 3) & ~3 = 16.
        int stride = (_frameRect.Width * 3 + 3) & ~3;
        // The previous Bitmap is disposed before a new one is built over the same memory, so any
        // Bitmap this method returned earlier is no longer usable.
        _bitmap.Dispose();
        _bitmap = new Bitmap(_frameRect.Width, _frameRect.Height, stride, PixelFormat.Format24bppRgb, _gch.AddrOfPinnedObject());
        return _bitmap;
      }
      return null;
    }

    private void Resize(Rectangle rect)
    {
      int  stride;
      stride = (rect.Width * 3 + 3) & ~3;
      // The array holds stride times height bytes. setRect later changes only the rectangle, not
      // this allocation.
      alloc(stride * rect.Height);
      _bitmap     = new Bitmap(rect.Width, rect.Height, stride, PixelFormat.Format24bppRgb, _gch.AddrOfPinnedObject());
      _frameRect  = rect;
    }

    public override void FillBufferPtrs(ref StreamBufferPtr bufferPtr)
    {
      bufferPtr.subsData      = _gch.AddrOfPinnedObject();
      bufferPtr.subsDataSize  = getArray().Length;
    }
  }
}
