using System;
using System.Xml.Linq;

namespace Localization
{
    /// <summary>
    /// A language dictionary read from an XML file of
    /// &lt;Entry ValueId="valueId" PropertyId="propertyId"&gt;translation&lt;/Entry&gt; elements.
    /// </summary>
    public class XmlLanguageDictionary : LanguageDictionary
    {
        /// <summary>
        /// Reads the entries of the file.
        /// </summary>
        /// <param name="path">Path of the XML file.</param>
        public XmlLanguageDictionary(string path)
        {
            foreach (XElement entry in XDocument.Load(path).Descendants("Entry"))
            {
                this.entries[Tuple.Create((string)entry.Attribute("ValueId"), (string)entry.Attribute("PropertyId"))] = entry.Value;
            }
        }
    }
}
