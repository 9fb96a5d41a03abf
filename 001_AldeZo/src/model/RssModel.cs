using System;
using System.Collections.Generic;
using System.Linq;
using AldeZo.readers;

namespace AldeZo.model
{
    public class RssModel : IRssModel
    {

        RssReader rssReader = null;
        List<NewsItem> newsItems = null;
        string title = null;
        string address = null;

        public RssModel()
        {
        }

        /// <summary>
        /// Remove all data in this model.
        /// </summary>
        public void Refresh()
        {
            newsItems = null;
            title = null;
        }

        /// <summary>
        /// Returns RSS reader.
        /// On Error an RSSException is thrown.
        /// </summary>
        public RssReader RssReader
        {
            get
            {
                // Throwing instead of returning null lets the presenter's catch show the error
                // state for a feed that could not be loaded.
                if (rssReader == null)
                {
                    throw new RssException("RssReader is null");
                }
                return rssReader;
            }
            set { rssReader = value; }
        }

        /// <summary>
        /// Set new RSS feed.
        /// Removes data in this RSS-Model.
        /// </summary>
        /// <param name="address">Rss url</param>
        public void SetRssAddress(string address)
        {
            Address = address;
            try
            {
                // This downloads and parses the feed, so it runs on the presenter's worker thread.
                // A failed download leaves the reader null, and the next Title or NewsItems read
                // throws RssException.
                rssReader = new RssReader(address);
            }
            catch (RssException)
            {
                rssReader = null;
            }
            // Clearing the cached title and items makes the next read use the new reader rather
            // than data from the previous feed.
            Refresh();
        }

        public string GetTitle()
        {
            return Title;
        }

        public List<NewsItem> GetNewsItems()
        {
            return NewsItems;
        }

        public string Address
        {
            get
            {
                if (address == null)
                {
                    address = "";
                }
                return address;
            }
            set { address = value; }
        }

        public string Title
        {
            get
            {
                if (title == null)
                {
                    // The title is read lazily on first access and cached until Refresh or
                    // SetRssAddress clears it.
                    title = RssReader.readTitle();
                }
                return title;
            }
            set { title = value; }
        }

        /// <summary>
        /// Returns list with news-items.
        /// </summary>
        public List<NewsItem> NewsItems
        {
            get
            {
                if (newsItems == null)
                {
                    newsItems = RssReader.readItems();
                }
                return newsItems;
            }
            private set { newsItems = value; }
        }
        
        /// <summary>
        /// Returns the maximum n news-items.
        /// If the RSS-Feed has fewer items than n, then all of them will be returned.
        /// </summary>
        public List<NewsItem> GetNNewsItems(int n)
        {
            // When n exceeds the count, this returns the model's own list. Otherwise GetRange
            // returns a new list. A negative n makes GetRange throw.
            if (NewsItems.Count < n)
            {
                return NewsItems;
            }
            else
            {
                return NewsItems.GetRange(0, n);
            }
        }
    }
}
