using System;
using System.Collections.Generic;
using System.Xml;
using AldeZo.model;

namespace AldeZo.readers
{
    /// <summary>
    /// Abstract class for RssParsers.
    /// </summary>
    abstract class AbstractRssParser
    {
        protected XmlDocument rssDoc;

        /// <summary>
        /// Return only n values.
        /// If rss has only n1 values n1 < n than only n1 values will returned
        /// else the first n values wardes returned.
        /// </summary>
        public abstract String readTitle();
        public abstract List<NewsItem> readItems();
        public abstract List<NewsItem> readNItems(int n);

        public AbstractRssParser(XmlDocument xmlDoc) 
        {
            rssDoc = xmlDoc;           
        }

        /// <summary>
        /// Look for the first image url in plain.
        /// If not found return "".
        /// </summary>
        protected string TryToFindImageUrl(string plain)
        {
            // A null input is not equal to "", so IndexOf throws and the catch returns "".
            if (plain == "")
            {
                return "";
            }
            try
            {
                // This matches only the exact text <img src= followed by a double quote. Other
                // attribute orders or single quotes are not found.
                string token = "<img src=\"";
                int index = plain.IndexOf(token);
                if (index < 0)
                {
                    return "";
                }
                string rest = plain.Substring(index + token.Length);
                // A missing closing quote gives -1, Substring throws, and the catch returns "".
                int imgLinkEnd = rest.IndexOf("\"");
                return rest.Substring(0, imgLinkEnd);
            }
            catch (Exception)
            {
                return "";
            }
        }
    }
}
