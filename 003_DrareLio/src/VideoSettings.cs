using System.Drawing;
using System.IO;

namespace DrareLio
{
    /// <summary>
    /// What the user set for one video: its enhancement, the selection to save and the aspect. Kept
    /// by VideoSettingsManager with XmlSerializer, so every public field is written to the file.
    /// </summary>
    public class VideoSettings
    {
        public FixConfig fixConfig = new FixConfig();
        public double selectionStart;
        public double selectionEnd;
        public SizeF videoAspect;
        public string Folder;
        public string fileName;

        /// <summary>
        /// For XmlSerializer.
        /// </summary>
        public VideoSettings()
        {
        }

        public VideoSettings(string videoFileName)
        {
            Folder = Path.GetDirectoryName(videoFileName);
            fileName = Path.GetFileName(videoFileName);
        }
    }
}
