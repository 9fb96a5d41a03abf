using System;

namespace DrareLio
{
    /// <summary>
    /// The data of one group of the library tree, kept in database.xml by XmlSerializer.
    /// </summary>
    public class EventEntry
    {
        public enum Type
        {
            Folder,
            Month,
            Day,
            Imported,
            Custom
        }

        public DateTime eventDate;
        public string eventTitle = "";
        /// <summary>
        /// The directory of a Folder group; empty for the other types.
        /// </summary>
        public string eventPath = "";
        public Type eventType;

        public EventEntry()
        {
        }

        public EventEntry(DateTime eventDate, string eventTitle, Type eventType)
        {
            this.eventDate = eventDate;
            this.eventTitle = eventTitle;
            this.eventType = eventType;
        }
    }
}
