/*
 * Shapes the biller fetch reply: message id, bill data, extra tag pairs, response code, reason,
 * reference id and time. The bill fields and tag name-value pairs carry Json.NET JsonProperty
 * names with a leading @, the form Json.NET uses for XML attributes when it converts XML to JSON.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ElveTro.Models.RRBBBPS
{
    [XmlRoot(ElementName = "billfetchresp")]
    public class billfetchresp
    {
        /// <summary>
        /// These members have no attributes, so Json.NET matches them by property name, ignoring
        /// case when reading.
        /// </summary>
        public string msgid { get; set; }
        public BillerResponse_RRB BillerResponse { get; set; }
        public AdditionalInfo_RRB AdditionalInfo { get; set; }
        public string respcode { get; set; }
        public string respreason { get; set; }
        public string refid { get; set; }
        public string resptime { get; set; }
    }

    [XmlRoot(ElementName = "BillerResponse")]
    public class BillerResponse_RRB
    {
        [XmlAttribute(AttributeName = "@customerName")]
        [JsonProperty("@customerName")]
        public string customerName { get; set; }
        [XmlAttribute(AttributeName = "@amount")]
        [JsonProperty("@amount")]
        public string amount { get; set; }
        [XmlAttribute(AttributeName = "@dueDate")]
        [JsonProperty("@dueDate")]
        public string dueDate { get; set; }
        [XmlAttribute(AttributeName = "@billDate")]
        [JsonProperty("@billDate")]
        public string billDate { get; set; }
        [XmlAttribute(AttributeName = "@billNumber")]
        [JsonProperty("@billNumber")]
        public string billNumber { get; set; }
        [XmlAttribute(AttributeName = "@billPeriod")]
        [JsonProperty("@billPeriod")]
        public string billPeriod { get; set; }
        /// <summary>
        /// Has no mapping attributes, so Json.NET binds it by the name Tag.
        /// </summary>
        public List<Tag_Fetch> Tag { get; set; }
    }

    [XmlRoot(ElementName = "AdditionalInfo")]
    public class AdditionalInfo_RRB
    {
        public List<Tag_Fetch> Tag { get; set; }
    }

    [XmlRoot(ElementName = "Tag")]
    public class Tag_Fetch
    {
        [XmlAttribute(AttributeName = "@name")]
        [JsonProperty("@name")]
        public string name { get; set; }
        [XmlAttribute(AttributeName = "@value")]
        [JsonProperty("@value")]
        public string value { get; set; }
    }

}
