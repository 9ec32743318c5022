/*
 * Map the XML ExtBillPayResponse reply to a bill payment: response code and reason, transaction
 * and approval references, the echoed input parameters, returned bill details and fee, and an
 * errorInfo. InputParams wraps repeated input elements of paramName/paramValue, and ErrorInfo
 * wraps a single Error of code and message. XML names are case-sensitive, so element names must
 * match exactly: responseCode starts lower-case while CustConvFee and the Resp fields start
 * upper-case.
 */
using System.Collections.Generic;
using System.Xml.Serialization;


namespace ElveTro.Models.CCAvenueBBPS
{
    /// <summary>
    /// When this type is the serializer's root, the document's root element must be named
    /// ExtBillPayResponse to be read.
    /// </summary>
    [System.Xml.Serialization.XmlRoot(ElementName = "ExtBillPayResponse")]

    public class CCAvenueExtBillPayResponse
    {
        [System.Xml.Serialization.XmlElement(ElementName = "responseCode")]
        public string ResponseCode { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "responseReason")]
        public string ResponseReason { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "txnRefId")]
        public string TxnRefId { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "approvalRefNumber")]
        public string ApprovalRefNumber { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "txnRespType")]
        public string TxnRespType { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "inputParams")]
        public InputParams InputParams { get; set; }
        /// <summary>
        /// Fee, amount and bill dates are strings, so whatever text the reply holds is kept without
        /// parsing. Convert them before any arithmetic or date use.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "CustConvFee")]
        public string CustConvFee { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "RespAmount")]
        public string RespAmount { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "RespBillDate")]
        public string RespBillDate { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "RespBillNumber")]
        public string RespBillNumber { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "RespBillPeriod")]
        public string RespBillPeriod { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "RespCustomerName")]
        public string RespCustomerName { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "RespDueDate")]
        public string RespDueDate { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "errorInfo")]
        public ErrorInfo ErrorInfo { get; set; }
    }

    [System.Xml.Serialization.XmlRoot(ElementName = "inputParams")]
    public class InputParams
    {
        /// <summary>
        /// XmlElement on a list puts each input element directly under inputParams with no extra
        /// wrapper; three input elements give a list of three.
        /// </summary>
        [System.Xml.Serialization.XmlElement(ElementName = "input")]
        public List<ResponseInput> Input { get; set; }
    }
    [System.Xml.Serialization.XmlRoot(ElementName = "input")]
    public class ResponseInput
    {
        [System.Xml.Serialization.XmlElement(ElementName = "paramName")]
        public string ParamName { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "paramValue")]
        public string ParamValue { get; set; }
    }
    [System.Xml.Serialization.XmlRoot(ElementName = "errorInfo")]
    public class ErrorInfo
    {
        [System.Xml.Serialization.XmlElement(ElementName = "error")]
        public Error Error { get; set; }
    }
    [System.Xml.Serialization.XmlRoot(ElementName = "error")]
    public class Error
    {
        [System.Xml.Serialization.XmlElement(ElementName = "errorCode")]
        public string ErrorCode { get; set; }
        [System.Xml.Serialization.XmlElement(ElementName = "errorMessage")]
        public string ErrorMessage { get; set; }
    }
}
