/*
 * Serializes as a complaintRegistrationReq element; the properties have no XmlElement attributes,
 * so each child element takes its property name exactly as written, e.g. txnRefId.
 */
using System.Xml.Serialization;

namespace ElveTro.Models.CCAvenueBBPS
{
    [XmlRoot(ElementName = "complaintRegistrationReq")]
    public class CCAvenueComplaintRegistrationRequest
    {
        public string complaintType {get;set;}
        public string participationType {get;set;}
        public string agentId {get;set;}
        public string txnRefId { get; set; }
        public string billerId {get;set;}
        public string complaintDesc {get;set;}
        public string servReason { get; set; }
        public string complaintDisposition {get;set;}
    }
}
