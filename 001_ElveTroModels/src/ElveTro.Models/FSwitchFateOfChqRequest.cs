/*
 * Request to check the fate of a cheque. It carries the instrument number, account and customer,
 * the leaf count, account id and type, and an end cheque number. Validate checks the account
 * number only when it is present, but always requires the instrument number.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ElveTro.Models
{
    public class FSwitchFateOfChqRequest : IValidate
    {
        public string InstrumentNo { get; set; }
        public string AccountNumber { get; set; }
        public string CustNo { get; set; }
        public string NoOfLeaves { get; set; }
        public string AcctID { get; set; }
        public string AcctType { get; set; }
        public string TochequeNo { get; set; }

        // sanitization
        public List<string> Validate()
        {
            var validate = new List<string>();
            // A missing account number is allowed. A value that is present must be all digits.
            if (!string.IsNullOrEmpty(AccountNumber))
            {
                if (!Regex.IsMatch(AccountNumber, @"^[0-9]+$")) validate.Add("Invalid Account Number");
            }

            // A missing instrument number gets only "Instrument Number Required". The else-if
            // means the digit check runs only on a value that is present, so for example "12A4"
            // gets "Invalid Instrument Number".
            if (string.IsNullOrEmpty(InstrumentNo))
            {
                validate.Add("Instrument Number Required");
            }
            else if (!Regex.IsMatch(InstrumentNo, @"^[0-9]+$"))
            {
                validate.Add("Invalid Instrument Number");
            }

            return validate;
        }
    }
}
