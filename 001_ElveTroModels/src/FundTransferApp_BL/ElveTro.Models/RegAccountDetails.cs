/*
 * Holds one registered account with address lines, PIN fields, mobile number and customer details.
 */
namespace ElveTro.Models
{
    public class RegAccountDetails
    {
        public string AccountNumber { get; set; }
        /// <summary>
        /// BranchCode and CustNo are int here, while branch and customer fields elsewhere are
        /// strings. A value such as "007" becomes 7 once parsed into them.
        /// </summary>
        public int BranchCode { get; set; }
        public string Add1 { get; set; }
        public string Add2 { get; set; }
        public string Add3 { get; set; }
        public string MMIO { get; set; }
        public string Pin1 { get; set; }
        public string PIN2 { get; set; }
        public string MobileNo { get; set; }
        public int CustNo { get; set; }
        public string CustName { get; set; }
        public string IsPrimary { get; set; }
    }
}
