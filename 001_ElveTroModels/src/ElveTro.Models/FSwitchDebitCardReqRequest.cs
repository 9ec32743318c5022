/*
 * Request for a debit card. It carries the account, remarks, request type, customer and branch
 * addresses, a date range and the card type.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ElveTro.Models
{
    public class FSwitchDebitCardReqRequest : IValidate
    {
        public string AccountNumber { get; set; }
        public string Remarks { get; set; }
        public string ReqType { get; set; }
        public string CustAddress { get; set; }
        public string BranchAddress { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string CardType { get; set; }

        /// sanitization
        public List<string> Validate()
        {
            var validate = new List<string>();
            // Only the account number is validated, and only when it is present: it must contain
            // digits alone. The other fields are accepted as given.
            if (!string.IsNullOrEmpty(AccountNumber))
            {
                if (!Regex.IsMatch(AccountNumber, @"^[0-9]+$")) validate.Add("Invalid Account Number");
            }

            return validate;
        }
    }
}
