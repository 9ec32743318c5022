/*
 * A name–value pair that is serialized as an INFO element when it is the XML root.
 */
using System.Xml.Serialization;

namespace ElveTro.Models.BBPS
{
    [XmlRoot("INFO")]
    public class AdditionalInfo
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
