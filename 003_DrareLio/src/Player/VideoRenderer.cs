/*
 * Shows a video frame with an optional split view: pixels left of a vertical line come from the
 * original buffer and pixels right of it from the enhanced buffer. Callers hand in frames through
 * SetBuffers, set sizes with SetSize, and trigger drawing through Render. Render chooses between
 * two paths. One is a DirectDraw overlay, where the OverlayManager calls RenderCallback to copy
 * UYVY rows straight into the surface. The other is a GDI+ path that builds a combined bitmap and
 * scales it onto the control. Any exception in the overlay path switches the renderer to the GDI+
 * path for later calls.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Diagnostics;
using System.Windows.Forms;
using System.Threading;

using DrareLio.Core;
using OverlaySample;

namespace DrareLio.Player
{
    class VideoRenderer
    {
        /// <summary>
        /// Static, so every VideoRenderer instance shares one overlay and any of them can dispose
        /// it.
        /// </summary>
        static OverlayManager overlayManager;
        static int overlayInstances = 0;

        private bool overlayMode = true;
        private bool display = true;

        private VideoBuffer _bufferOrig = null;
        private VideoBuffer _bufferEnh = null;
        private Bitmap _bmpSubtitle = null;

        private object _bufferLock = new Object();
        private object DXRenderFrameLock = new Object();

        private bool compareMode = false;
        /// <summary>
        /// Split-line position in control (destination) pixels; it is scaled to source pixels
        /// before copying.
        /// </summary>
        private int _lineX = 0;
        private int oldLineX;
        private Rectangle _srcRect, _dstRect;

        public bool ShowLine = false;
        private Control _targetControl;

        /// <summary>
        /// Pixel format requested for the overlay surface; RenderCallback copies 2 bytes per pixel
        /// to match it.
        /// </summary>
        private OverlaySample.BitsPerPixel bitsPerPixel = OverlaySample.BitsPerPixel.UYVY;
        private Bitmap bmpCombined;

        ////////////////// Public Methods ////////////////////////////
        //constructor
        public VideoRenderer(Control targetControl)
        {
            _targetControl = targetControl;
        }
               
       public bool OverlayMode{
            get
            {
                return overlayMode;
            }
            set
            {
                overlayMode = value;
            }
        }
       
        public bool Display
        {
            get
            {
                return display;
            }
            set
            {
                display = value;
                // Render(null) either invalidates the control (GDI+ path) or updates the overlay
                // without drawing the split line.
                if (display)
                {
                    Render(null);
                }
                else
                {
                    if (overlayManager != null)
                    {
                        overlayManager.Dispose();
                        overlayManager = null;
                    }
                }
            }
        }

        public bool CompareMode
        {
            set
            {
                if (compareMode == value)
                {   //no change
                    return;
                }

                compareMode = value;
                if (compareMode)
                {
                    ShowLine = true;
                    // Turning compare on puts the line at the middle of the destination width,
                    // e.g. 720 for a 1440-wide area.
                    _lineX = _dstRect.Width / 2;
                }
                else
                {
                    ShowLine = false;
                    // Off-screen line positions select a whole-frame source: 10000 clamps to the
                    // full width so only original pixels are shown, and -1 clamps to 0 so only
                    // enhanced pixels are shown.
                    if (switchMode == SwitchType.original)
                        _lineX = 10000;
                    else
                        _lineX = -1;
                }
                _targetControl.Invalidate();
            }
            get
            {
                return compareMode;
            }
        }

        public enum SwitchType { original, enhanced};
        private SwitchType switchMode = SwitchType.enhanced;
        
        
        public SwitchType SwitchMode
        {
            set
            {
                switchMode = value;
                // Leaving compare mode here does not invalidate the control, so the change appears
                // on the next render.
                compareMode = false;
                ShowLine = false;
                if (switchMode == SwitchType.original)
                    _lineX = 10000;
                else
                    _lineX = -1;
            }
            get
            {
                return switchMode;
            }
        }

        public int LinePosition
        {
            get
            {
                return _lineX;
            }
            set
            {
                _lineX = value;
            }
        }

        public void SetBuffers(VideoBuffer bufferOrig, VideoBuffer bufferEnh){
            // The buffer lock keeps the render paths from reading buffers while they are swapped.
            lock (_bufferLock)
            {
                Debug.Assert(bufferOrig != null, "Original buffer should not be empty");

                //release existing buffers
                if (_bufferOrig != null)
                {
                    Debug.Print(">> DEL Original frame buffer: " + _bufferOrig.getFrameNo().ToString());
                    _bufferOrig.Dispose();
                }
                if (_bufferEnh != null)
                {
                    Debug.Print(">> DEL Enhanced original frame buffer: " + _bufferEnh.getFrameNo().ToString());
                    _bufferEnh.Dispose();
                }
                
                //create copied buffers
                if (bufferOrig != null)
                {
                    // Stored buffers are copies and are disposed on the next call, so the caller
                    // keeps ownership of the buffers it passes in.
                    _bufferOrig = bufferOrig.Copy();
                }
                else
                {
                    _bufferOrig = null;
                }

                if (bufferEnh != null)
                {
                    _bufferEnh = bufferEnh.Copy();
                }
                else
                {
                    _bufferEnh = null;
                }
            }
        }
        
        public Bitmap GetBitmap(BufferType bufferType)
		{
			// Any value other than Original returns the enhanced bitmap; no lock is taken here.
			if (bufferType == BufferType.Original)
                return _bufferOrig.getBitmap();
			else
                return _bufferEnh.getBitmap();
		}
        
	    ////////////////// DirectDraw Render ////////////////////////////
        public void SetSize(Rectangle srcRect, Rectangle dstRect)
        {
            _srcRect = srcRect;
            _dstRect = dstRect;
        }

        public void Render(Graphics graphics)
        {
            if (display && _bufferOrig != null)
            {
                // RGB24 frames cannot feed the UYVY overlay, so they go to the GDI+ path together
                // with the overlay-off case, and any existing overlay is released.
                if (_bufferOrig.format == VideoBuffer.Format.RGB24 || !overlayMode)
                {
                    Debug.Print("Overlay manager dispose");
                    if (overlayManager != null)
                    {
                        overlayManager.Dispose();
                        overlayManager = null;
                    }

                    // Without a Graphics, Invalidate asks the control to repaint instead of
                    // drawing now.
                    if (graphics != null)
                        RenderFrame(graphics);
                    else
                        _targetControl.Invalidate();
                }
                else
                {
                    DXRenderFrame(graphics);
                }   
            }   
            return;
        }

        // Called by the OverlayManager at the appropriate time to render. 
        private void RenderCallback(Microsoft.DirectX.DirectDraw.Device device, Microsoft.DirectX.DirectDraw.Surface overlaySurface)
        {
            if( overlaySurface == null) return;

            bool locked = false;
            try
            {
                // lock the surface for writing
                Microsoft.DirectX.DirectDraw.LockedData ld = overlaySurface.Lock(Microsoft.DirectX.DirectDraw.LockFlags.Write);
                locked = true;

                int pitch = ld.Pitch;
                int height = ld.Height;
                
                // Converts the line to source pixels, e.g. _lineX 360 with source width 720 and
                // destination width 1440 gives 180.
                int lineX = _lineX * _srcRect.Width / _dstRect.Width;
                bool copyEnhanced = false;
                // Enhanced pixels are used only if a valid enhanced frame exists and compare or
                // enhanced mode is active; otherwise lineX is the full width and the whole row is
                // original.
                if (_bufferEnh != null && _bufferEnh.valid && 
                    (compareMode || switchMode == SwitchType.enhanced))
                {
                    if (lineX < 0) lineX = 0;
                    // A line at or past the surface width leaves copyEnhanced false, so no
                    // zero-length enhanced write is made.
                    if (lineX >= ld.Width) lineX = ld.Width;
                    else
                        copyEnhanced = true;
                }
                else
                    lineX = ld.Width;


                byte[] orgArr = _bufferOrig.getArray();
                byte[] enhArr = _bufferEnh != null ? _bufferEnh.getArray() : null;
				Size size = _bufferOrig.getSize();
				
                // write the overlay image
                for (int y = 0; y < ld.Height; y++)
                {
                    // Source index in pixels. X is rounded down to even because UYVY packs two
                    // pixels into 4 bytes. E.g. OverlayRect (3,10) and frame width 720 at y=0 give
                    // 10*720+2 = 7202, i.e. byte offset 14404.
                    int srcPos = (y + overlayManager.OverlayRect.Y) * size.Width + 
                        (overlayManager.OverlayRect.X & ~1);

                    // Rows start at y*pitch because the surface pitch can be wider than Width*2
                    // bytes.
                    ld.Data.Position = y * pitch;
                    
                    //original frame buffer
                    ld.Data.Write(orgArr, 
                        (srcPos) * 2, lineX * 2);
                    
                    //enhanced frame buffer
                    if (copyEnhanced)
                        ld.Data.Write(enhArr,
                            (srcPos + lineX) * 2, (ld.Width-lineX) * 2);
                }
            }
            catch (Exception)
            {
                // we'll omit writing errors every time due to the performance hit.
            }
            finally
            {
                // Unlock the surface when finished writing into it, also after a failed write
                if (locked)
                    overlaySurface.Unlock();
            }
        }
        
        // Renders the full-size DirectDraw image
	    private bool DXRenderFrame(Graphics graphics)
        {
            // Stays true if an exception occurs, so only a false result from Update is reported as
            // incomplete.
            bool bCompleted = true;

            // Takes _bufferLock before DXRenderFrameLock; RenderCallback reads the buffers during
            // Update while these locks are held.
            lock (_bufferLock)
            {
				lock (DXRenderFrameLock)
				{
				    try
				    {
				        // Only create overlay Manager once, or if the image size changes
				        if (overlayManager == null){
				            RecreateOverlayManager(_srcRect);
				        }
				        else if (overlayManager.OverlayRect != _srcRect) {
				            overlayManager.Resize(_srcRect);
				        }
						
						// The old line is erased by redrawing it in the overlay's BackColor before
						// the new white line is drawn.
						if (graphics != null && ShowLine && _bufferEnh != null)// Show compare with split line, or only original
						{
						    //clear old slit line
						    graphics.DrawLine(new Pen(overlayManager.BackColor, 1), oldLineX, 0, oldLineX, _dstRect.Height);
						    //draw new slit line
						    graphics.DrawLine(new Pen(Color.White, 1), _lineX, 0, _lineX, _dstRect.Height);
						    oldLineX = _lineX;
						}

						bCompleted = overlayManager.Update(_dstRect);
				    }
				    catch (Exception) // a Surface's being lost can make the overlay throw an exception 
				    {							// we'll switch to the non-overlay render
				        // Clearing overlayMode makes the next Render take the GDI+ path. This
				        // includes the exception thrown by RecreateOverlayManager when no hardware
				        // overlay is available.
				        overlayMode = false;
				    }
				}
            }   
            return bCompleted;
        }

        public void DestroyOverlayManager()
        {
            if (overlayManager != null)
            {
                overlayManager.Dispose();
                overlayManager = null;
            }
        }
        
        private void RecreateOverlayManager(Rectangle rect)
        {
            // Always close an existing overlay manager first.  
            if (overlayManager != null)
            {
                overlayManager.Dispose();
                overlayManager = null;
            }
			// RenderCallback is registered here; it is the only code that writes pixels into the
			// overlay surface.
			overlayManager = new OverlayManager(_targetControl, new OverlayRenderCallback(RenderCallback));
            
            if (overlayManager.IsHardwareSupportAvailable)
            {
                    overlayManager.Initialize(rect, bitsPerPixel);
            }
            else
            {
                // Thrown so that DXRenderFrame's catch falls back to GDI+ rendering.
                throw new Exception("No hardware support for overlays or the maximum number of visible overlays has been reached");
            }
        }
        
        /////////// GDI+ Render ////////////
        private void RenderFrame(Graphics graphics)
        {
            lock (_bufferLock)
            {
                Bitmap bmpOrig = _bufferOrig.getBitmap();
                Bitmap bmpEnh = _bufferEnh != null ? _bufferEnh.getBitmap() : null;

                // The combined bitmap is reused between frames and recreated only when the frame
                // size changes.
                if ((bmpCombined == null) || 
                    (bmpOrig.Size.Width != bmpCombined.Size.Width) ||
                    (bmpOrig.Size.Height != bmpCombined.Size.Height))
                {
                    if (bmpCombined != null)
                        bmpCombined.Dispose();

                    bmpCombined = new Bitmap(bmpOrig.Size.Width, bmpOrig.Size.Height);

                }

                int lineX;

                if (bmpEnh != null)
                {
                    // The & applies after the scaling, so the source-pixel line is rounded down to
                    // even, e.g. 181 becomes 180, matching the pixel-pair alignment of the overlay
                    // path.
                    lineX = _lineX * _srcRect.Width / _dstRect.Width & ~1;
                    if (lineX < 0) lineX = 0;
                    if (lineX >= bmpEnh.Width) lineX = bmpEnh.Width;
                }
                else
                    lineX = bmpOrig.Width;

                Graphics g = Graphics.FromImage(bmpCombined);
                
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Bilinear;

                // The same rectangle is used as source and destination, so both images are copied
                // 1:1 into the combined bitmap before any scaling.
                g.DrawImage(bmpOrig, new Rectangle(0, 0, lineX, bmpOrig.Height),
                    new Rectangle(0, 0, lineX, bmpOrig.Height), GraphicsUnit.Pixel);

                if (bmpEnh != null)
                    g.DrawImage(bmpEnh, new Rectangle(lineX, 0, bmpEnh.Width-lineX, bmpEnh.Height),
                        new Rectangle(lineX, 0, bmpEnh.Width-lineX, bmpEnh.Height), GraphicsUnit.Pixel);
                g.Dispose();

                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.Bilinear;
                // Only the _srcRect part of the combined frame is scaled to the destination size,
                // so the line coordinate there matches _lineX in control pixels.
                graphics.DrawImage(bmpCombined, new Rectangle(0, 0, _dstRect.Width, _dstRect.Height), 
                    _srcRect, 
                    GraphicsUnit.Pixel);
                
                // Drawn whenever an enhanced frame exists, regardless of ShowLine. With compare
                // off, _lineX of -1 or 10000 usually puts the line outside the visible area.
                if (bmpEnh != null)
                    graphics.DrawLine(new Pen(Color.White, 1), _lineX, 0, _lineX, _dstRect.Height);
            }
        }
    }
}
