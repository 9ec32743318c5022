/*
 * Carries an account and customer number for a balance enquiry. Its Validate method works the same
 * way as the one in FSwitchViewCreditLimitRequest.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ElveTro.Models
{
    public class FundTransferCbsBalanceEnqRequest
    {
        public string AccountNumber { get; set; }
        public string CustNo { get; set; }
        /// <summary>
        /// The class does not declare IValidate, so this method is reached only through the
        /// concrete type. CustNo is not checked.
        /// </summary>
        public List<string> Validate()
        {
            List<string> error = new List<string>();
            if (!string.IsNullOrEmpty(AccountNumber))
            {
                if (!Regex.IsMatch(AccountNumber, "^[0-9]+$"))
                    error.Add("Invalid Account Number");
            }

            return error;
        }
    }
}
