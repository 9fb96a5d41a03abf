using System;
using System.Drawing;

namespace DrareLio
{
    /// <summary>
    /// One video of the library, kept in database.xml by XmlSerializer, so every public field here
    /// is written to and read back from the file.
    /// </summary>
    public class VideoEntry
    {
        [Flags]
        public enum Flags
        {
            Imported = 1,
            Saving = 2,
            Modified = 4
        }

        /// <summary>
        /// Full path of the video; it is also the key the entry is found by.
        /// </summary>
        public string sourceVideoName;

        /// <summary>
        /// File name of the thumbnail in the thumbs folder. Empty while the video has no thumbnail,
        /// and only videos with one are counted and shown.
        /// </summary>
        public string thumbName = "";
        public Size videoSize;
        public double duration;
        public DateTime dateModified;
        public Flags flags;

        public void SetFlags(Flags f, bool set)
        {
            if (set)
                flags |= f;
            else
                flags &= ~f;
        }
    }
}
