/*
 * Lookup request keyed by mobile, account or customer number plus two flags. branchCode is a
 * string here, not an int.
 */
namespace ElveTro.Models
{
    public class CustomerAccountDetailsRequest
    {
        public string MobileNumber { get; set; }

        public string AccountFlag { get; set; }

        public string AccountNumber { get; set; }

        public string RequestFlag { get; set; }

        public string request_Type { get; set; }

        public string branchCode { get; set; }

        public string CustNo { get; set; }
    }
}
