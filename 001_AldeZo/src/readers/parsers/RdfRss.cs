/*
 * Reads feeds whose root is not an rss element of a supported version, such as RDF or RSS 1.0,
 * where items sit directly under the document root beside channel. readItems hands the count of
 * root children to readNItems as an upper bound, and readNItems walks those children, turning each
 * element named item into a NewsItem. readTitle instead looks for a channel child of the root and
 * takes its title. Matching uses XmlNode.Name, which includes any prefix, so only unprefixed item,
 * title and channel elements are found.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using AldeZo.model;


namespace AldeZo.readers.parsers
{
    class RdfRss : AbstractRssParser
    {

        public RdfRss(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }


        public override List<NewsItem> readItems()
        {
            try
            {
                XmlNodeList rootNodes = rssDoc.DocumentElement.ChildNodes;

                
                List<NewsItem> items = new List<NewsItem>();

                if (rootNodes != null && rootNodes.Count > 0)
                {
                   // The number of root children is never below the number of items among them, so
                   // this asks for every item.
                   items = readNItems(rootNodes.Count);
                }
                return items;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public override List<NewsItem> readNItems(int n)
        {
            try
            {
                XmlNodeList rootNodes = rssDoc.DocumentElement.ChildNodes;


                List<NewsItem> items = new List<NewsItem>();

                if (rootNodes != null && rootNodes.Count > 0)
                {
                    //get smallest
                    int length = rootNodes.Count;
                    // n limits the items returned: every child is scanned until n items are read,
                    // whatever non-item nodes come first.
                    if (n < length)
                    {
                        length = n;
                    }
                    // The loop stops at the end of the children or once length items are
                    // collected. If n is 0 or less, no item is read.
                    for (int i = 0; i < rootNodes.Count && items.Count < length; i++)
                    {
                        XmlNode rootNode = rootNodes.Item(i);
                        if (rootNode.Name != "item")
                        {
                            // Children that are not items, such as channel or image, are only
                            // written to the console and skipped.
                            Console.WriteLine(rootNode.Name);
                        }
                        else
                        {
                            string title = "";
                            string link = "";
                            string description = "";
                            string date = "";
                            string imageLink = "";
                            // If an item has two title, link, description or pubDate children, the
                            // later one overwrites the earlier.
                            foreach (XmlNode node in rootNode.ChildNodes)
                            {
                                if (node.Name == "title")
                                {
                                    // LastChild is the element's text node. An empty element has
                                    // none: its field stays "", as in the other parsers.
                                    title = node.LastChild == null ? "" : node.LastChild.Value;
                                }
                                if (node.Name == "link")
                                {
                                    link = node.LastChild == null ? "" : node.LastChild.Value;
                                }
                                if (node.Name == "description")
                                {
                                    description = node.LastChild == null ? "" : node.LastChild.Value;
                                    try
                                    {
                                        // TryToFindImageUrl already catches its own errors and
                                        // returns "", so this inner try only guards the call
                                        // itself.
                                        imageLink = TryToFindImageUrl(description);
                                    }
                                    catch (Exception)
                                    { }
                                }
                                if (node.Name == "pubDate")
                                {
                                    date = node.LastChild == null ? "" : node.LastChild.Value;
                                }
                            }
                            NewsItem item = new NewsItem();
                            item.Date = date;
                            item.Description = description;
                            item.Link = link;
                            item.Title = title;
                            item.ImageLink = imageLink;

                            items.Add(item);
                        }

                    }
                }
                return items;
            }
            catch (Exception)
            {
                // Any exception while walking the children discards the items already built and
                // returns an empty list.
                return new List<NewsItem>();
            }
        }

        public override string readTitle()
        {
            IEnumerator rootNodes = rssDoc.DocumentElement.ChildNodes.GetEnumerator();
            // Only the first channel that has a title child is used. A channel without one is
            // passed over and the scan continues.
            while(rootNodes.MoveNext()){
                XmlNode rootNode = (XmlNode) rootNodes.Current;
                if (rootNode.Name == "channel") {
                    foreach (XmlNode node in rootNode.ChildNodes) {
                        if (node.Name == "title") {
                            String val = node.LastChild == null ? null : node.LastChild.Value;
                            // An empty title, or a last child that is not a text node, has a null
                            // value, which is mapped to "".
                            return val == null ? "" : val;
                        }
                    }
                }
            }
            // Reached when no channel child has a title element, so the title is "".
            return "";
        }
    }

}
