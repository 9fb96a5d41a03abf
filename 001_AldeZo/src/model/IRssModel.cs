using System;
using System.Collections.Generic;

namespace AldeZo.model
{
    /// <summary>
    /// The data a presenter asks of an RSS model.
    /// </summary>
    public interface IRssModel
    {
        /// <summary>
        /// Loads the feed at the given address.
        /// </summary>
        void SetRssAddress(string address);

        string GetTitle();

        List<NewsItem> GetNewsItems();
    }
}
