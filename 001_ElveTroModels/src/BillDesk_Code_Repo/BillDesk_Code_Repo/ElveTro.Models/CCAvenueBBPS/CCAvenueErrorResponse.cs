/*
 * Map an XML error reply rooted at transactionStatusResp, holding responseCode, responseReason and
 * an errorInfo with one error code and message. The types are nested inside CCAvenueErrorResponse,
 * which has no members of its own. Inside it they shadow the namespace-level Error and ErrorInfo.
 */
using System.Xml.Serialization;

namespace ElveTro.Models.CCAvenueBBPS
{
    public class CCAvenueErrorResponse
    {
        [System.Xml.Serialization.XmlRoot(ElementName = "error")]
        public class Error
        {
            [System.Xml.Serialization.XmlElement(ElementName = "errorCode")]
            public string ErrorCode { get; set; }
            [System.Xml.Serialization.XmlElement(ElementName = "errorMessage")]
            public string ErrorMessage { get; set; }
        }
        [System.Xml.Serialization.XmlRoot(ElementName = "errorInfo")]
        public class ErrorInfo
        {
            [System.Xml.Serialization.XmlElement(ElementName = "error")]
            public Error Error { get; set; }
        }

        [System.Xml.Serialization.XmlRoot(ElementName = "transactionStatusResp")]
        public class TransactionStatusResp
        {
            [System.Xml.Serialization.XmlElement(ElementName = "responseCode")]
            public int ResponseCode { get; set; }
            [System.Xml.Serialization.XmlElement(ElementName = "responseReason")]
            public string ResponseReason { get; set; }
            [System.Xml.Serialization.XmlElement(ElementName = "errorInfo")]
            public ErrorInfo ErrorInfo { get; set; }
        }
    }
}
