/*
 * Maps the text content of a warning element during XML deserialization.
 */
using System.Xml.Serialization;

namespace Garvanex.Migration.SourceDataProviders.Xml
{
    public class Warning
    {
        [XmlText]
        public string Text { get; set; }
    }
}
