/*
 * Holds request and response shapes for biller lookups, plans, zones, fees, complaints, receipts
 * and transaction history. Most responses pair ResponseCode and ResponseMessage with a payload
 * list or fields. BBPSGetPaymentAmountExactnessByBillerIdResponse is the only response type here
 * without that pair, and every list starts null.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class BBPSGetPlanMDMListRequest
    {
        public string BillerId { get; set; }
        public string Zone { get; set; }
        /// <summary>
        /// Checksum is carried as a plain string beside the lookup keys; nothing in these request
        /// classes computes or verifies it.
        /// </summary>
        public string Checksum { get; set; }
    }

    public class BBPSGetZoneByBillerIdRequest
    {
        public string BillerId { get; set; }
        public string Checksum { get; set; }
    }

    public class BBPSPlanDescResponse
    {
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        public List<PlanDesc> PlanDescList { get; set; }
    }

    public class PlanDesc
    {
        public string description { get; set; }
    }

    public class BBPSPlanListResponse
    {
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        public List<PlanData> PlanDataList { get; set; }
    }

    public class PlanData
    {
        public string PLANID { get; set; }
        public string CATEGORYTYPE { get; set; }
        /// <summary>
        /// Plan amount, talktime, validity and data are all strings, so a sum or comparison needs
        /// parsing first; for example, AMOUNT "199" must become 199 before it can be added.
        /// </summary>
        public string AMOUNT { get; set; }
        public string PLANDESCRIPTION { get; set; }
        public string TYPE { get; set; }
        public string TALKTIME { get; set; }
        public string VALIDITY { get; set; }
        public string DATA { get; set; }
    }

    public class BBPSZoneResponse
    {
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        public List<ZoneItem> ZoneList { get; set; }
    }

    public class ZoneItem
    {
        public string Zone { get; set; }
    }

    public class BBPSCalculateConvenienceFeesResponse
    {
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        /// <summary>
        /// Response here is a single string, whereas BBPSGetBillerCoveragesResponse and
        /// BBPSGetBillerIdByCoverageResponse use the same name for a list.
        /// </summary>
        public string Response { get; set; }
        public string Convfees { get; set; }
        public string CouConFee { get; set; }
    }

    public class BBPSGetBillerCategoryResponse
    {
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        /// <summary>
        /// This billerList holds Category items, while BBPSGetBillersByCategoryResponse uses the
        /// same property name for Biller items, so code reading billerList has to know which
        /// response it has.
        /// </summary>
        public List<Category> billerList { get; set; }
    }

    public class BBPSGetBillerCoveragesResponse
    {
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        public List<Coverage> Response { get; set; }
    }

    public class BBPSGetBillerIdByCoverageResponse
    {
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        public List<Biller> Response { get; set; }
    }

    public class BBPSGetBillersByCategoryResponse
    {
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        public List<Biller> billerList { get; set; }
    }

    public class BBPSGetComplaintHistoryResponse
    {
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        public List<ComplaintHistory> ComplaintHistory { get; set; }
    }

    public class BBPSGetComplaintStatusResponse
    {
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        public string ComplaintId { get; set; }
        public string ComplaintStatus { get; set; }
    }

    public class BBPSGetCustomerParamsByBillerIdResponse
    {
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        /// <summary>
        /// The list of CustomerParams items is exposed under the property called name.
        /// </summary>
        public List<CustomerParams> name { get; set; }
    }

    public class BBPSGetDuplicatePaymentReceiptResponse
    {
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        public string TransactionRefId { get; set; }
        public string PaymentRefId { get; set; }
        public string TransactionId { get; set; }
        public string CustomerName { get; set; }
        public string CustomerMobileNo { get; set; }
        public string ConsumerNumber { get; set; }
        public string AgentId { get; set; }
        public string BillerCategory { get; set; }
        public string BillerId { get; set; }
        public string BillerName { get; set; }
        public string BillNumber { get; set; }
        public string BillPeriod { get; set; }
        public string BillDate { get; set; }
        public string BillDueDate { get; set; }
        /// <summary>
        /// BillAmount, ConvFees and TotalBillAmount are separate strings, and nothing here derives
        /// the total from the other two, so it holds whatever value was assigned.
        /// </summary>
        public string BillAmount { get; set; }
        public string PaymentChannel { get; set; }
        public string PaymentMode { get; set; }
        public string PaymentStatus { get; set; }
        public string ConvFees { get; set; }
        public string TotalBillAmount { get; set; }
        public string BillPayDateTime { get; set; }
        /// <summary>
        /// Despite its name, CustomerParams here holds BBPS.AdditionalInfo items, not the
        /// CustomerParams type used by BBPSGetCustomerParamsByBillerIdResponse.
        /// </summary>
        public List<BBPS.AdditionalInfo> CustomerParams { get; set; }
    }

    public class BBPSGetPaymentAmountExactnessByBillerIdResponse
    {
        public string BillerId { get; set; }
        /// <summary>
        /// Carries only the biller id and its exactness value, with no ResponseCode or
        /// ResponseMessage to check.
        /// </summary>
        public string PaymentAmtExactness { get; set; }
    }

    public class BBPSGetTransactionHistoryResponse
    {
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        public List<PaymentHistory> PaymentHistory { get; set; }
    }

    public class BBPSGetTransactionStatusResponse
    {
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        public string TransactionId { get; set; }
        public string CustomerName { get; set; }
        public string Email { get; set; }
        public string Mobile { get; set; }
        /// <summary>
        /// A status lookup returns one TransactionId plus a list of TransactionDetail entries, and
        /// that list is null if it was never set.
        /// </summary>
        public List<TransactionDetail> TransactionDetails { get; set; }
    }

    public class BBPSImpsBillPaymentResponse
    {
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        public string PaymentRefId { get; set; }
        /// <summary>
        /// CbsResponse is a separate string beside ResponseCode, so the two codes can be read and
        /// can differ independently.
        /// </summary>
        public string CbsResponse { get; set; }
    }

    public class BBPSRegisterServiceComplaintResponse
    {
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        public string ComplaintId { get; set; }
        public string ComplaintStatus { get; set; }
        /// <summary>
        /// ComplaintId and ComplaintStatus repeat the fields of BBPSGetComplaintStatusResponse,
        /// with OpenComplaint added as another string.
        /// </summary>
        public string OpenComplaint { get; set; }
    }
}
