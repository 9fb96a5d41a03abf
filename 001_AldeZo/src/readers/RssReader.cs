/*
 * Downloads the feed at a URL once, in the constructor, loads it as XML and asks RssParserFactory
 * for a parser that matches its root. readTitle, readItems and readNItems then pass straight to
 * that parser.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using AldeZo.model;
using System.Net;

namespace AldeZo.readers
{
    /// <summary>
    /// Read a Rss-Feed.
    /// Through exception when an error occures.
    /// </summary>
    public class RssReader
    {
        AbstractRssParser parser;

        public RssReader(string rssURL)
        {
            // Create is outside the try, and only a WebException from fetching the response
            // becomes RssException. Errors from loading the XML pass out unchanged.
            WebRequest wr = WebRequest.Create(rssURL);
            try
            {
                using (WebResponse resp = wr.GetResponse())
                {
                    System.IO.Stream responseStream = resp.GetResponseStream();

                    XmlDocument rssDoc = new XmlDocument();
                    // With no resolver set, Load does not fetch external DTDs or entities.
                    rssDoc.XmlResolver = null;
                    rssDoc.Load(responseStream);

                    parser = RssParserFactory.createRssParser(rssDoc);
                }
            }
            catch (WebException)
            {
                throw new RssException("Parser is null." );
            }
        }

        public String readTitle()
        {
            return parser.readTitle();
        }
        
        public List<NewsItem> readItems()
        {
            return parser.readItems();
        }
        public List<NewsItem> readNItems(int n)
        {
            return parser.readNItems(n);
        }

    }
}
