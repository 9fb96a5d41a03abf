/*
 * Reads RSS 0.91 to 0.94 documents from rssDoc with the same paths as the 2.0 reader: items come
 * from rss/channel/item and the title from the first rss/channel/title. Items are built in
 * document order, and each field falls back to "" on its own when its element or text is absent.
 * Unlike the item methods, readTitle has no catch, so a document without a channel title makes it
 * throw.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using AldeZo.model;

namespace AldeZo.readers.parsers
{
    class Rss091Parser : AbstractRssParser
    {

        public Rss091Parser(XmlDocument xmlDoc) : base(xmlDoc)
        { }

        public override List<NewsItem> readItems()
        {
            XmlNodeList itemNodes = rssDoc.SelectNodes("rss/channel/item");
            List<NewsItem> items = new List<NewsItem>();
            if (itemNodes != null && itemNodes.Count > 0)
            {
                // The full count is passed so readNItems takes every item. The node list is
                // selected a second time there.
                items = readNItems(itemNodes.Count);
            }

            return items;
        }

        public override List<NewsItem> readNItems(int n)
        {
            XmlNodeList itemNodes = rssDoc.SelectNodes("rss/channel/item");
            List<NewsItem> items = new List<NewsItem>();
            if (itemNodes != null && itemNodes.Count > 0)
            {
                int length = itemNodes.Count;
                // Caps the loop at n: 10 items with n = 4 yields items 0 to 3, and a negative n
                // yields none.
                if (n < length)
                {
                    length = n;
                }
                for (int i = 0; i < length; i++)
                {
                    String title = "";
                    String link = "";
                    String description = "";
                    String date = "";
                    String image = "";
                    try
                    {
                        XmlNode titleNode = itemNodes.Item(i).SelectSingleNode("title");
                        if (titleNode != null) {
                            // An element with no child node makes LastChild null. The exception is
                            // caught and title keeps its "" default.
                            title = titleNode.LastChild.Value;
                        }
                    }
                    catch (Exception)
                    { }
                    try
                    {
                        XmlNode linkNode = itemNodes.Item(i).SelectSingleNode("link");
                        if (linkNode != null)
                        {
                            link = linkNode.LastChild.Value;
                        }
                    }
                    catch (Exception)
                    { }
                    try
                    {
                        XmlNode descriptionNode = itemNodes.Item(i).SelectSingleNode("description");
                        if (descriptionNode != null)
                        {
                            description = descriptionNode.LastChild.Value;
                        }
                        // The image URL is the first img src value found in the description text,
                        // or "" when there is none.
                        image = TryToFindImageUrl(description);

                    }
                    catch (Exception)
                    { }
                    try
                    {
                        XmlNode pubDateNode = itemNodes.Item(i).SelectSingleNode("pubDate");
                        if (pubDateNode != null)
                        {
                            date = pubDateNode.LastChild.Value;
                        }
                    }
                    catch (Exception)
                    { }
                    NewsItem item = new NewsItem();
                    item.Date = date;
                    item.Description = description;
                    item.Link = link;
                    item.Title = title;
                    item.ImageLink = image;
                    items.Add(item);
                }
            }
            return items;
        }

        public override string readTitle()
        {
            //get titel nodes
            XmlNodeList titleNodeList = rssDoc.SelectNodes("rss/channel/title");
            //there should be only one element but anyway get the first
            XmlNode titleNode = titleNodeList.Item(0).LastChild;
            if (titleNode != null) {
                return titleNode.Value;
            } else {
                // Reached when the title element is empty.
                return "";
            }
        }
    }
}
