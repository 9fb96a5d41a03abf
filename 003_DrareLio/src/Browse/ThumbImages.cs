using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

namespace DrareLio.Browse
{
    /// <summary>
    /// The thumbnails of one folder browser, by thumbnail file name: the images read from the thumbs
    /// folder, and the memory bitmaps scaled to the thumb size that are drawn. Worker threads fill
    /// it while the list paints, so every use of a bitmap is made under the lock of this object.
    /// </summary>
    public class ThumbImages : IDisposable
    {
        /// <summary>
        /// Checksum of the video names whose images were last cached (VideoListView.Checksum).
        /// </summary>
        public int checksumVideoNames;

        private Dictionary<string, Bitmap> _images = new Dictionary<string, Bitmap>();
        private Dictionary<string, Bitmap> _memBitmaps = new Dictionary<string, Bitmap>();
        /// <summary>
        /// Thumbnails that could not be read: not tried again until they are renamed.
        /// </summary>
        private List<string> _missing = new List<string>();

        /// <summary>
        /// The image read from the thumbs folder, or null when it can't be read.
        /// </summary>
        public Bitmap GetImage(string thumbName)
        {
            return GetImage(thumbName, true);
        }

        /// <summary>
        /// The image if it was read already (or, with load, read now); else null.
        /// </summary>
        public Bitmap GetImage(string thumbName, bool load)
        {
            lock (this)
            {
                Bitmap bmp;
                if (_images.TryGetValue(thumbName, out bmp))
                    return bmp;
                if (!load || _missing.Contains(thumbName))
                    return null;
                try
                {
                    // Read from a stream (the path may hold the data folder's backslashes, which only
                    // the managed file calls map) into a copy, so that the file is not kept open.
                    using (FileStream stream = File.OpenRead(Path.Combine(VideoManager.ThumbsFolder, thumbName)))
                    using (Bitmap file = new Bitmap(stream))
                        bmp = new Bitmap(file);
                    _images[thumbName] = bmp;
                }
                catch (Exception)
                {
                    _missing.Add(thumbName);
                }
                return bmp;
            }
        }

        public bool IsMissing(string thumbName)
        {
            lock (this)
            {
                return _missing.Contains(thumbName);
            }
        }

        /// <summary>
        /// The memory bitmap, or null while none of this size exists.
        /// </summary>
        public Bitmap GetMemBitmap(string thumbName, Size thumbSize)
        {
            lock (this)
            {
                Bitmap mem, image;
                if (_memBitmaps.TryGetValue(thumbName, out mem) && _images.TryGetValue(thumbName, out image)
                    && mem.Size == FitSize(image.Size, thumbSize))
                    return mem;
                return null;
            }
        }

        /// <summary>
        /// Makes the memory bitmap of the thumbnail at the thumb size; returns whether one was made.
        /// </summary>
        public bool MakeMemBitmap(string thumbName, Size thumbSize)
        {
            lock (this)
            {
                if (GetMemBitmap(thumbName, thumbSize) != null)
                    return false;
                Bitmap image = GetImage(thumbName);
                if (image == null)
                    return false;
                Size size = FitSize(image.Size, thumbSize);
                Bitmap mem = new Bitmap(size.Width, size.Height);
                using (Graphics g = Graphics.FromImage(mem))
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    g.DrawImage(image, 0, 0, size.Width, size.Height);
                }
                FreeMemBitmap(thumbName);
                _memBitmaps[thumbName] = mem;
                return true;
            }
        }

        /// <summary>
        /// Frees the memory bitmaps; returns whether there were any.
        /// </summary>
        public bool FreeMemBitmaps()
        {
            lock (this)
            {
                bool any = _memBitmaps.Count > 0;
                foreach (Bitmap mem in _memBitmaps.Values)
                    mem.Dispose();
                _memBitmaps.Clear();
                return any;
            }
        }

        private void FreeMemBitmap(string thumbName)
        {
            Bitmap mem;
            if (_memBitmaps.TryGetValue(thumbName, out mem))
            {
                mem.Dispose();
                _memBitmaps.Remove(thumbName);
            }
        }

        /// <summary>
        /// Drops the images of thumbnails that are no longer listed.
        /// </summary>
        public void Keep(List<string> thumbNames)
        {
            lock (this)
            {
                foreach (string name in new List<string>(_images.Keys))
                {
                    if (!thumbNames.Contains(name))
                    {
                        _images[name].Dispose();
                        _images.Remove(name);
                        FreeMemBitmap(name);
                    }
                }
                _missing.RemoveAll(delegate(string name) { return !thumbNames.Contains(name); });
            }
        }

        /// <summary>
        /// The largest size of the image's shape that fits in the thumb size.
        /// </summary>
        public static Size FitSize(Size image, Size thumbSize)
        {
            if (image.Width <= 0 || image.Height <= 0)
                return thumbSize;
            float scale = Math.Min((float)thumbSize.Width / image.Width, (float)thumbSize.Height / image.Height);
            return new Size(Math.Max(1, (int)(image.Width * scale)), Math.Max(1, (int)(image.Height * scale)));
        }

        public void Dispose()
        {
            lock (this)
            {
                FreeMemBitmaps();
                foreach (Bitmap image in _images.Values)
                    image.Dispose();
                _images.Clear();
            }
        }
    }
}
