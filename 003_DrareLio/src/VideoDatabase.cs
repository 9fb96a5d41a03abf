using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace DrareLio
{
    /// <summary>
    /// The library: every known video and the saved groups, persisted as database.xml by
    /// XmlSerializer.
    /// </summary>
    public class VideoDatabase
    {
        public List<VideoEntry> videoEntryList = new List<VideoEntry>();
        public List<EventEntry> eventEntryList = new List<EventEntry>();

        public static string Location
        {
            get { return Path.Combine(CustomConstants.ApplicationData, "database.xml"); }
        }

        /// <summary>
        /// Neither Save nor Load catches errors; they go back to the caller.
        /// </summary>
        public void Save(string fileName)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(VideoDatabase));
            using (TextWriter writer = new StreamWriter(fileName))
            {
                serializer.Serialize(writer, this);
            }
        }

        public static VideoDatabase Load(string fileName)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(VideoDatabase));
            using (TextReader reader = new StreamReader(fileName))
            {
                return (VideoDatabase)serializer.Deserialize(reader);
            }
        }
    }
}
