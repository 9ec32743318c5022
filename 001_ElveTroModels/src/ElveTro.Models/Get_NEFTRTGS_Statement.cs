/*
 * Holds a NEFT/RTGS statement request whose Validate checks only the account number.
 */
using System;
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class FSwitchGetNeftRtgsStatementRequest: IValidate
    {
        public string AccountNumber { get; set; }

        public List<string> Validate()
        {
            List<string> response = new List<string>();

            // An empty or null AccountNumber passes. A present one is checked separately for
            // length 15 and for digits only, so "12AB" gets both messages while "12345678901234X"
            // gets only "Invalid Account Number".
            if (!String.IsNullOrEmpty(AccountNumber))
            {
                if (AccountNumber.Length != 15) response.Add("Invalid Account Number length");
                if (!System.Text.RegularExpressions.Regex.IsMatch(AccountNumber, @"^[0-9]+$")) response.Add("Invalid Account Number");
            }

            return response;
        }
    }
}
