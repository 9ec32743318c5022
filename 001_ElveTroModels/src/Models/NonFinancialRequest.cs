/*
 * Request with int branch and customer numbers, plus account id, mobile, channel and request type
 * strings.
 */
namespace ElveTro.Models
{
    public class NonFinancialRequest
    {
        public int LBrCode { get; set; }
        public string PrdAcctId { get; set; }
        public int CustNo { get; set; }
        public string MobileNo { get; set; }
        public string Channel { get; set; }
        public string ReqType { get; set; }
    }

  
}
