/*
 * Request with a single account number and a Validate method that returns error messages, where an
 * empty list means no check failed.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ElveTro.Models
{
    public class FSwitchInwardClrChqRequest : IValidate
    {
        public string AccountNumber { get; set; }

        public List<string> Validate()
        {
            var validate = new List<string>();
            // A null or empty account number skips both checks, so it passes.
            if (!string.IsNullOrEmpty(AccountNumber))
            {
                // The two checks are independent: "ABC" gets both messages, and a 14-digit value
                // gets only the length message.
                if (AccountNumber.Length != 15) validate.Add("Invalid Account Number length");
                if (!Regex.IsMatch(AccountNumber, @"^[0-9]+$")) validate.Add("Invalid Account Number");
            }
            return validate;
        }
    }
}
