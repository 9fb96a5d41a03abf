using System;
using System.Linq;
using System.Xml;
using AldeZo.readers.parsers;

namespace AldeZo.readers
{
    class RssParserFactory
    {
        public static AbstractRssParser createRssParser(XmlDocument rssDoc)
        {
            try
            {
                // Any failure to find an rss root with a version of 2.0 or 0.91 to 0.94 lands in
                // the catch. That includes a missing root and other rss versions, and the RDF
                // parser is returned.
                XmlNodeList node = rssDoc.SelectNodes("rss");

                XmlAttributeCollection attributeCollection = node.Item(0).Attributes;

                string version = "";

                /*find version number*/
                for (int j = attributeCollection.Count, i = 0; i < j; i++)
                {
                    if (attributeCollection[i].Name == "version")
                    {
                        version = attributeCollection[i].Value;
                        Console.WriteLine("Version: " + version);
                    }
                }

                /*select parser*/
                switch (version)
                {
                    case "2.0":
                        return new Rss2Parser(rssDoc);
                    case "0.91":
                    case "0.92":
                    case "0.93":
                    case "0.94":
                        return new Rss091Parser(rssDoc);
                    default: throw new Exception("Rss "+version+" is not supported");
                }
            }
            catch (Exception)
            {
                Console.WriteLine("Version: RDF or 1.0");
                return new RdfRss(rssDoc);
            }
        }
    }
}
