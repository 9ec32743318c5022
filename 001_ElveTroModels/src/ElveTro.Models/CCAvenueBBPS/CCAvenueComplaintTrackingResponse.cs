/*
 * Maps a complaintTrackingResp XML reply with the same members as the registration reply, so only
 * the root element name tells the two apart when deserializing.
 */
using System.Xml.Serialization;

namespace ElveTro.Models.CCAvenueBBPS
{
    [XmlRoot(ElementName = "complaintTrackingResp")]
    public class CCAvenueComplaintTrackingResponse
    {
        [XmlElement(ElementName = "complaintAssigned")]
        public string ComplaintAssigned { get; set; }
        [XmlElement(ElementName = "complaintId")]
        public string ComplaintId { get; set; }
        [XmlElement(ElementName = "responseCode")]
        public string ResponseCode { get; set; }
        [XmlElement(ElementName = "responseReason")]
        public string ResponseReason { get; set; }
        /// <summary>
        /// Binds to an element named referenceId, taken from the property name.
        /// </summary>
        public string referenceId { get; set; }
        [XmlElement(ElementName = "errorInfo")]
        public CCAvenueErrorInfo ErrorInfo { get; set; }
    }
}
