/*
 * Identifies a customer by mobile number, account number, branch code, customer number and account
 * list when asking for card details.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class CCGetCardDetails
    {
        public string MobileNumber { get; set; }
        public List<CCAccountDetails> AccountDetails { get; set; }
        public string AccountNumber { get; set; }
        /// <summary>
        /// Reads 0 if not set.
        /// </summary>
        public int BranchCode { get; set; }
        public string CustNo { get; set; }
    }
}
