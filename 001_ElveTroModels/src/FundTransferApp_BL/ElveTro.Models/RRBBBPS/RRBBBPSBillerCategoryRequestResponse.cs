/*
 * Defines the biller details request, a flat set of string identifiers, and the reply read through
 * RRBBBPSBillerCategoryResponse.billerdetresp. That reply carries a category of Tag name/value
 * pairs and a list of billers, each with id, name, category name and down status.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace ElveTro.Models.RRBBBPS
{
    // Biller details Request
    public class RRBBBPSBillerCategoryRequest
    {

        public string msgid { get; set; }
        public string ip { get; set; }
        public string channel { get; set; }
        public string mac { get; set; }
        public string reqtime { get; set; }

    }

    // Biller details Response
    public class RRBBBPSBillerCategoryResponse
    {
        public billerdetresp billerdetresp { get; set; }
    }


    /// <summary>
    /// These lists carry no XmlElement, so XmlSerializer nests each list's items inside a wrapper
    /// element named after the property instead of repeating them directly.
    /// </summary>
    [XmlRoot(ElementName = "billerdetresp")]
    public class billerdetresp
    {
        public string msgid { get; set; }
        public category category { get; set; }
        public List<biller> biller { get; set; }
        public string respcode { get; set; }
        public string respreason { get; set; }
        public string refid { get; set; }
    }

    [XmlRoot(ElementName = "category")]
    public class category
    {
        public List<Tag> Tag { get; set; }
    }

    [XmlRoot(ElementName = "Tag")]
    public class Tag
    {

        /// <summary>
        /// Same "@"-prefixed name and value pair as the Tag types in the bill payment models.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute(AttributeName = "@name"), Newtonsoft.Json.JsonProperty("@name")]
        public string name { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "@value"), Newtonsoft.Json.JsonProperty("@value")]
        public string value { get; set; }

    }


    public class biller
    {
        public string billerId { get; set; }
        public string billerName { get; set; }
        public string billerCategoryName { get; set; }
        public string billerDownStatus { get; set; }

    }
}
