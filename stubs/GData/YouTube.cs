// Stand-in for the outside library Google GData (.NET client), namespace Google.GData.YouTube: the
// YouTube service, the video entry and its media group.
using System.Collections.Generic;
using System.Xml;
using Google.GData.Client;
using Google.GData.Extensions.MediaRss;

namespace Google.GData.YouTube
{
    public class YouTubeService : Service
    {
        public const string NSYouTube = "http://gdata.youtube.com/schemas/2007";

        public YouTubeService(string applicationName, string developerKey) : base("youtube", applicationName)
        {
            Headers["X-GData-Key"] = "key=" + developerKey;
        }
    }

    /// <summary>
    /// Empty here; GData's YouTubeFeed is a feed that holds the YouTubeEntry items a query returns.
    /// </summary>
    public class YouTubeFeed
    {
    }

    /// <summary>media:group of a video: title, description, categories and keywords.</summary>
    public class MediaGroup
    {
        public MediaTitle Title;
        public MediaDescription Description;
        public MediaKeywords Keywords;
        public List<MediaCategory> Categories = new List<MediaCategory>();
    }

    public class YouTubeEntry : AtomEntry
    {
        public MediaGroup Media;
        /// <summary>Writes yt:private into the media group.</summary>
        public bool Private;

        protected override void SaveContent(XmlWriter writer)
        {
            if (Media == null)
            {
                return;
            }
            writer.WriteStartElement("media", "group", MediaRssNameTable.NSMediaRss);
            if (Media.Title != null)
            {
                Media.Title.Save(writer);
            }
            if (Media.Description != null)
            {
                Media.Description.Save(writer);
            }
            foreach (MediaCategory category in Media.Categories)
            {
                category.Save(writer);
            }
            if (Media.Keywords != null)
            {
                Media.Keywords.Save(writer);
            }
            if (Private)
            {
                writer.WriteElementString("yt", "private", YouTubeService.NSYouTube, "");
            }
            writer.WriteEndElement();
        }
    }
}
