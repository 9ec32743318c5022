/*
 * Request for a balance enquiry. The account number comes from the caller, while CustNo, AcctID
 * and AccountType fill the downstream API call.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ElveTro.Models
{
    public class FSwitchBalanceEnqRequest : IValidate
    {
        public string AccountNumber { get; set; }
        public string CustNo { get; set; }
        public string AcctID { get; set; }

        // APi Call
        public string AccountType { get; set; }

        /// sanitization
        public List<string> Validate()
        {
            var validate = new List<string>();
            // An empty or null account number passes, because only a value that is present gets
            // checked.
            if (!string.IsNullOrEmpty(AccountNumber))
            {
                // The value must be one or more ASCII digits. For example, "000123" passes, but
                // "12-34" and "12 34" fail.
                if (!Regex.IsMatch(AccountNumber, @"^[0-9]+$"))
                    validate.Add("Invalid Account Number");
            }

            return validate;
        }
    }
}
