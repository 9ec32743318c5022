using ElveTro.Models.BBPS;
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class SendBillFetchDto
    {
        public string TransactionId { get; set; }
        public string CustomerName { get; set; }
        public string BillNumber { get; set; }
        public string BillPeriod { get; set; }
        public string BillDate { get; set; }
        public string BillDueDate { get; set; }
        public string BillAmount { get; set; }
        public List<CustomerParamsDetail> customerParamsDetails { get; set; }
        public List<BillDetail> billDetails { get; set; }
        public List<AdditionalInfo> additionalInfo { get; set; }
    }
}
