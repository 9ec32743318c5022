/*
 * Request for a cheque book. The first fields come from the caller: account, instrument type, book
 * size, number of books and an eligibility flag. The fields after that fill the downstream API
 * call, covering customer, PIN, branch, account id and type, request type, addresses and a date
 * range. Validate runs all three checks and collects every message.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ElveTro.Models
{
    public class FSwitchChequeBookReqRequest : IValidate
    {
        public string AccountNumber { get; set; }
        public int InstrumentType { get; set; }
        public double BookSize { get; set; }
        public int NoofBooks { get; set; }
        public string ChqbookYN { get; set; }

        // api calling
        public string CustNo { get; set; }
        public string TPIN { get; set; }
        public int BranchCode { get; set; }
        public string AcctID { get; set; }
        public string AcctType { get; set; }
        public string ReqType { get; set; }
        public string CustAddress { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string BranchAddress { get; set; }


        // sanitization
        public List<string> Validate()
        {
            var validate = new List<string>();
            // An empty account number is allowed. A value that is present must be digits only.
            if (!string.IsNullOrEmpty(AccountNumber))
            {
                if (!Regex.IsMatch(AccountNumber, @"^[0-9]+$")) validate.Add("Invalid Account Number");
            }
            // InstrumentType is an int, so if it is never set it stays 0 and this message is
            // raised.
            if (InstrumentType == 0)
            {
                validate.Add("Please enter valid Instrument type");
            }
            // Only the exact text "N" blocks the request. Null, "", "n" or any other value passes
            // this check.
            if (ChqbookYN == "N")
            {
                validate.Add("Cheque Book not allowed");
            }
            return validate;
        }
    }
}
