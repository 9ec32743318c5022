/*
 * Request for a cardless cash withdrawal from a given account to a named beneficiary, authorised
 * by a transaction PIN. Validate checks the account number only when one is supplied, then checks
 * that a PIN is present and that the amount is not zero. All rules run and add their messages
 * independently, so one request can collect several errors.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ElveTro.Models
{
    public class FSwitchCardLessCashWithdrawlRequest : IValidate
    {
        public string TransaferAccountNumber { get; set; }
        public double Amount { get; set; }
        public string TransactionPin { get; set; }
        public string BeneficiaryName { get; set; }

        // sanitization
        public List<string> Validate()
        {
            var validate = new List<string>();
            // A missing account number is not an error. Only a value that is present is checked
            // for length and digits.
            if (!string.IsNullOrEmpty(TransaferAccountNumber))
            {
                // The length and digit checks both run. "12AB" fails both and gets two messages,
                // while a 15-digit string passes both.
                if (!(TransaferAccountNumber.Length == 15)) validate.Add("Invalid Account Number length");
                if (!Regex.IsMatch(TransaferAccountNumber, @"^[0-9]+$")) validate.Add("Invalid Account Number");
            }
            if (string.IsNullOrEmpty(TransactionPin))
            {
                validate.Add("Enter Transaction Pin");
            }
            // Only exactly zero is rejected, which is also the default when Amount was never set.
            // Any other double value passes this check.
            if (Amount == 0)
            {
                validate.Add("Invalid Amount");
            }

            return validate;
        }
    }
}
