/*
 * Maps a billValidationResponse XML document for XmlSerializer: response and compliance codes with
 * their reasons, an approval reference number, and repeated info name-value pairs under
 * additionalInfo.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ElveTro.Models.CCAvenueBBPS
{
    [XmlRoot(ElementName = "billValidationResponse")]
    public class CCAvenueBillValidationResponse
    {
        [XmlElement(ElementName = "responseCode")]
        public string ResponseCode { get; set; }
        [XmlElement(ElementName = "responseReason")]
        public string ResponseReason { get; set; }
        [XmlElement(ElementName = "complianceCode")]
        public string ComplianceCode { get; set; }
        [XmlElement(ElementName = "complianceReason")]
        public string ComplianceReason { get; set; }
        [XmlElement(ElementName = "approvalRefNo")]
        public string ApprovalRefNo { get; set; }
        [XmlElement(ElementName = "additionalInfo")]
        public ResponseAdditionalInfo AdditionalInfo { get; set; }
    }

    /// <summary>
    /// Same shape as CCAvenueAdditionalInfo but a separate type, so the two cannot be assigned to
    /// each other even though their XML matches.
    /// </summary>
    [XmlRoot(ElementName = "additionalInfo")]
    public class ResponseAdditionalInfo
    {
        [XmlElement(ElementName = "info")]
        public List<ResponseInfo> Info { get; set; }
    }

    [XmlRoot(ElementName = "info")]
    public class ResponseInfo
    {
        [XmlElement(ElementName = "infoName")]
        public string InfoName { get; set; }
        [XmlElement(ElementName = "infoValue")]
        public string InfoValue { get; set; }
    }
}
