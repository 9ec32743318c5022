/*
 * Models the reply to raising a complaint, exposed under complaintresp. Its TxnStatusComplainResp
 * child carries the complaint id, open flag, assignee and status as "@"-prefixed attributes.
 */
using System.Xml.Serialization;

namespace ElveTro.Models.RRBBBPS
{
    public class RRBBBPSComplaintRaiseResponse
    {
        /// <summary>
        /// RRBBBPSComplaintResponse uses the same property name, typed complaintresp. The wrapper
        /// chosen therefore decides whether TxnStatusComplainResp or TxnList is read from the same
        /// top-level key.
        /// </summary>
        public complaint_resp complaintresp { get; set; }
    }

    public class complaint_resp
    {
        public string msgid { get; set; }
        [XmlElement(ElementName = "TxnStatusComplainResp")]
        public TxnStatusComplainResp TxnStatusComplainResp { get; set; }
        public string respcode { get; set; }
        public string respreason { get; set; }
        public string refid { get; set; }
        public string resptime { get; set; }
    }

    [XmlRoot(ElementName = "TxnStatusComplainResp")]
    public class TxnStatusComplainResp
    {
        [System.Xml.Serialization.XmlAttribute(AttributeName = "@complaintId"), Newtonsoft.Json.JsonProperty("@complaintId")]
        public string complaintId { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "@openComplaint"), Newtonsoft.Json.JsonProperty("@openComplaint")]
        public string openComplaint { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "@assigned"), Newtonsoft.Json.JsonProperty("@assigned")]
        public string assigned { get; set; }

        [System.Xml.Serialization.XmlAttribute(AttributeName = "@complaintStatus"), Newtonsoft.Json.JsonProperty("@complaintStatus")]
        public string complaintStatus { get; set; }

    }
}
