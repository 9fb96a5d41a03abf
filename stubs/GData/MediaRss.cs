// Stand-in for the outside library Google GData (.NET client), namespace
// Google.GData.Extensions.MediaRss: the Media RSS elements of a video entry.
using Google.GData.Extensions;

namespace Google.GData.Extensions.MediaRss
{
    public static class MediaRssNameTable
    {
        public const string NSMediaRss = "http://search.yahoo.com/mrss/";
        public const string Prefix = "media";
    }

    public class MediaTitle : SimpleElement
    {
        public MediaTitle(string value) : base("title", MediaRssNameTable.Prefix, MediaRssNameTable.NSMediaRss, value)
        {
            Attributes["type"] = "plain";
        }
    }

    public class MediaDescription : SimpleElement
    {
        public MediaDescription(string value) : base("description", MediaRssNameTable.Prefix, MediaRssNameTable.NSMediaRss, value)
        {
            Attributes["type"] = "plain";
        }
    }

    public class MediaKeywords : SimpleElement
    {
        public MediaKeywords(string value) : base("keywords", MediaRssNameTable.Prefix, MediaRssNameTable.NSMediaRss, value)
        {
        }
    }

    public class MediaCategory : SimpleElement
    {
        public MediaCategory(string value) : base("category", MediaRssNameTable.Prefix, MediaRssNameTable.NSMediaRss, value)
        {
        }
    }
}
