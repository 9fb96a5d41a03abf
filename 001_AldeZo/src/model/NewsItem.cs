/*
 * Holds the five text fields of one feed item. Each getter turns a null field into an empty
 * string, so callers never see null, even after a setter was given null.
 */
using System;

namespace AldeZo.model
{
    /// <summary>
    /// Item class Rss.
    /// Store information about an RssItem.
    /// </summary>
    public class NewsItem
    {
        //Attributs
        private string title;
        private string link;
        private string description;
        private string date;
        private string imageLink;

        //Getter and Setter
        public String ImageLink
        {
            get
            {
                // The replacement is written back to the field, so later reads return the same ""
                // without checking again.
                if (imageLink == null)
                {
                    imageLink = "";
                }
                return imageLink;
            }
            // The setter does no check: null is accepted and only replaced when the getter is next
            // read.
            set { imageLink = value; }
        }

        public string Title
        {
            get
            {
                if (title == null)
                {
                    title = "";
                }
                return title;
            }
            set { title = value; }
        }
        public string Link
        {
            get
            {
                if (link == null)
                {
                    link = "";
                }
                return link;
            }
            set { link = value; }
        }
        public string Description
        {
            get
            {
                if (description == null)
                {
                    description = "";
                }
                return description;
            }
            set { description = value; }
        }
        public string Date
        {
            get
            {
                if (date == null)
                {
                    date = "";
                }
                return date;
            }
            set { date = value; }
        }
    }
}
