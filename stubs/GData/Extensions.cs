// Stand-in for the outside library Google GData (.NET client), namespaces Google.GData.Extensions and
// Google.GData.Extensions.AppControl: the simple XML element the Media RSS elements are built on.
using System.Collections.Generic;
using System.Xml;

namespace Google.GData.Extensions
{
    /// <summary>An XML element with a text value and attributes.</summary>
    public class SimpleElement
    {
        private readonly string name;
        private readonly string prefix;
        private readonly string ns;

        public string Value;
        public Dictionary<string, string> Attributes = new Dictionary<string, string>();

        public SimpleElement(string name, string prefix, string ns, string value)
        {
            this.name = name;
            this.prefix = prefix;
            this.ns = ns;
            Value = value;
        }

        public void Save(XmlWriter writer)
        {
            writer.WriteStartElement(prefix, name, ns);
            foreach (KeyValuePair<string, string> attribute in Attributes)
            {
                writer.WriteAttributeString(attribute.Key, attribute.Value);
            }
            if (Value != null)
            {
                writer.WriteString(Value);
            }
            writer.WriteEndElement();
        }
    }
}

namespace Google.GData.Extensions.AppControl
{
    // YouTubeUploader imports this namespace without using anything from it; this name only makes
    // the namespace exist.
    public static class AppControlNameTable
    {
        public const string NSAppPublishing = "http://www.w3.org/2007/app";
    }
}
