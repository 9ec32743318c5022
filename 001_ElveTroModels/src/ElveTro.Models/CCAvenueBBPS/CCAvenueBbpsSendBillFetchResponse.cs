/*
 * Holds a flat bill fetch result: a response code and message, the bill's header fields as
 * strings, and three lists for customer parameters, bill details and extra info, where each
 * AdditionalInfo item wraps its own Info list.
 */
using System.Collections.Generic;

namespace ElveTro.Models.CCAvenueBBPS
{
    public class CCAvenueBBPSSendBillFetchResponse
    {
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        public string TransactionId { get; set; }
        public string CustomerName { get; set; }
        public string BillNumber { get; set; }
        public string BillPeriod { get; set; }
        public string BillDate { get; set; }
        public string BillDueDate { get; set; }
        public string BillAmount { get; set; }
        public string RefId { get; set; }
        public List<CustomerParamsDetail> customerParamsDetails { get; set; }
        public List<BillDetail> billDetails { get; set; }
        public List<AdditionalInfo> additionalInfo { get; set; }
    }
}
