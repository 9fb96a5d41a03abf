using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;

namespace DrareLio
{
    /// <summary>
    /// Stores the settings of each video as an XML file in ApplicationData\videosettings, one
    /// sub-folder per video folder (named by a hash of its path), one file per video.
    /// </summary>
    public static class VideoSettingsManager
    {
        private static string SettingsFolder(string folder)
        {
            byte[] hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(folder));
            return Path.Combine(Path.Combine(CustomConstants.ApplicationData, "videosettings"),
                BitConverter.ToString(hash).Replace("-", ""));
        }

        private static string SettingsFile(string folder, string fileName)
        {
            return Path.Combine(SettingsFolder(folder), fileName + ".xml");
        }

        /// <summary>
        /// Returns the stored settings of the video, or new settings when none are stored or the
        /// file can't be read.
        /// </summary>
        public static VideoSettings Load(string videoFileName)
        {
            VideoSettings settings = new VideoSettings(videoFileName);
            string path = SettingsFile(settings.Folder, settings.fileName);
            if (!File.Exists(path))
                return settings;

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(VideoSettings));
                using (TextReader reader = new StreamReader(path))
                {
                    return (VideoSettings)serializer.Deserialize(reader);
                }
            }
            catch (Exception)
            {
                return settings;
            }
        }

        public static void Save(VideoSettings settings)
        {
            Directory.CreateDirectory(SettingsFolder(settings.Folder));
            XmlSerializer serializer = new XmlSerializer(typeof(VideoSettings));
            using (TextWriter writer = new StreamWriter(SettingsFile(settings.Folder, settings.fileName)))
            {
                serializer.Serialize(writer, settings);
            }
        }

        /// <summary>
        /// Deletes the stored settings of the folder's videos that are no longer on disk.
        /// </summary>
        public static void CheckFiles(string folder)
        {
            string settingsFolder = SettingsFolder(folder);
            if (!Directory.Exists(settingsFolder))
                return;

            foreach (string path in Directory.GetFiles(settingsFolder, "*.xml"))
            {
                if (!File.Exists(Path.Combine(folder, Path.GetFileNameWithoutExtension(path))))
                    File.Delete(path);
            }
        }
    }
}
