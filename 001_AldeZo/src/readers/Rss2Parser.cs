/*
 * Reads an RSS 2.0 document already loaded into rssDoc, taking the channel title and the items
 * under rss/channel/item. readItems counts the item nodes and hands that count to readNItems,
 * which selects the nodes again and builds one NewsItem per node in document order. Each field is
 * read in its own try block, so a missing or malformed field leaves only that field as "" and the
 * item is still added. readTitle likewise returns "" instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using AldeZo.model;

namespace AldeZo.readers
{
    class Rss2Parser : AbstractRssParser
    {
        public Rss2Parser(XmlDocument xmlDoc) : base(xmlDoc)
        { }

        public override List<NewsItem> readItems()
        {
            XmlNodeList itemNodes = rssDoc.SelectNodes("rss/channel/item");
            List<NewsItem> items = new List<NewsItem>();

            if (itemNodes != null && itemNodes.Count > 0)
            {
                // With no items readNItems is skipped and the empty list made above is returned,
                // never null.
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
                // length is the smaller of n and the node count: with 5 items and n = 3 the first
                // 3 are read, and an n of 0 or below gives an empty list.
                if (n < length)
                {
                    length = n;
                }
                for (int i = 0; i < length; i++)
                {
                    string title = "";
                    string link = "";
                    string description = "";
                    string date = "";
                    string imageLink = "";
                    try
                    {

                        XmlNode titleNode = itemNodes.Item(i).SelectSingleNode("title");
                        if (titleNode != null)
                        {
                            // LastChild is the element's text or CDATA node. An empty element has
                            // none, so the NullReferenceException is swallowed and title stays "".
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
                        // This runs even when the description is missing, giving "". If reading
                        // the description threw, this call is skipped and imageLink stays "".
                        imageLink = TryToFindImageUrl(description);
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
                    item.ImageLink = imageLink;

                    items.Add(item);
                }
            }
            return items;
        }

        public override string readTitle()
        {
            try
            {
                //get titel nodes
                XmlNodeList titleNodeList = rssDoc.SelectNodes("rss/channel/title");
                //there should be only one element but anyway get the first
                XmlNode titleNode = titleNodeList.Item(0).LastChild;
                // With no rss/channel/title match, Item(0) is null, so the dereference above
                // throws and the catch falls through to the final return of "".
                if (titleNode != null)
                {
                    return titleNode.Value;
                }
            }
            catch (Exception)
            { }
            return "";
        }
    }
}
