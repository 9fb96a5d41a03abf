/*
 * Describes export formats, each pairing a display name, file format, extension and video/audio
 * compression, and a list that builds four fixed entries. The DivX entry is marked available only
 * if HasCompressor accepts a high-quality DivX/MP3 setting. The other entries keep the default of
 * true. Get searches the entries in the order they were added.
 */
using System.Collections.Generic;

using static DraneNia.Core.Common;

namespace DrareLio.Share
{
    // export file format
    public class ExportFormat
    {
        public string name;
        public string ext;
        public ExportFileFormat fileFormat;

        public videoCompression videoComp;
        public audioCompression audioComp;
        /// <summary>
        /// Defaults to true; in this list only the DivX entry overrides it.
        /// </summary>
        public bool available = true;

        public ExportFormat() { }
        public ExportFormat(string name, ExportFileFormat fileFormat, string ext, videoCompression videoComp, audioCompression audioComp)
        {
            this.name = name;
            this.fileFormat = fileFormat;
            this.ext = ext;
            this.videoComp = videoComp;
            this.audioComp = audioComp;
        }
        /// <summary>
        /// Combines the quality passed in with this format's stored video and audio compression.
        /// </summary>
        public QualitySettings GetSettings(videoQuality quality)
        {
            return new QualitySettings(quality, videoComp, audioComp);
        }
    }
    public class ExportFormats : List<ExportFormat>
    {
        public ExportFormats(bool capture)
        {
            Add(new ExportFormat("Windows Media (WMV)", ExportFileFormat.WMV, "wmv",
            videoCompression.RAW, audioCompression.PCM));
            Add(new ExportFormat(Localization.useString("strUncompressed"), ExportFileFormat.RAW, "avi",
            videoCompression.RAW, audioCompression.PCM));
            Add(new ExportFormat("MJPEG (AVI)", ExportFileFormat.MJPG, "avi",
            videoCompression.MJPG, audioCompression.PCM));
            ExportFormat divx = new ExportFormat("DivX (AVI)", ExportFileFormat.DIVX, "avi",
            videoCompression.DIVX, audioCompression.MP3);
            // The probe always checks High quality, whatever quality is later chosen for export.
            QualitySettings quality = new QualitySettings(DraneNia.Core.Common.videoQuality.High,
                videoCompression.DIVX, audioCompression.MP3);
            divx.available = HasCompressor(quality);
            Add(divx);
        }
        public ExportFormat Get(ExportFileFormat fileFormat)
        {
            foreach (ExportFormat format in this)
            {
                // The first match in list order wins; null comes back when nothing matches.
                if (format.fileFormat == fileFormat) return format;
            }
            return null;
        }
    }
}
