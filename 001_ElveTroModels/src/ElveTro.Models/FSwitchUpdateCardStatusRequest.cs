/*
 * Carries a card status change and validates it, collecting card number, COffSet, OTP and expiry
 * messages into one list. CustNo and Status are carried but not examined.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ElveTro.Models
{
    public class FSwitchUpdateCardStatusRequest:IValidate
    {
        public string CardNo { get; set; }
        public string ExpDt { get; set; }
        public string COffSet { get; set; }
        public string Status { get; set; }
        public string OTP { get; set; }
        public string CustNo { get; set; }
        public List<string> Validate()
        {
            List<string> error = new List<string>();
            if (COffSet?.Length != 3)
            {
                error.Add("Invalid COffSet Length");
            }
            if (!Regex.IsMatch(COffSet ?? "", "^[0-9]+$"))
                error.Add("Invalid COffSet");
            if (CardNo?.Length != 16)
            {
                error.Add("Invalid Card Length");
            }
            // This block and the length test above are mutually exclusive. A card number therefore
            // yields either "Invalid Card Length" or up to two "Invalid Card No" entries, never
            // both kinds.
            if (CardNo?.Length == 16)
            {
                if (!Regex.IsMatch(CardNo.Substring(0, 6), "^[0-9]+$"))
                {
                    error.Add("Invalid Card No");
                }
                if (!Regex.IsMatch(CardNo.Substring(12, 4), "^[0-9]+$"))
                {
                    error.Add("Invalid Card No");
                }
            }
            if (OTP?.Length != 6)
            {
                error.Add("Invalid OTP Length");
            }
            if (!Regex.IsMatch(OTP ?? "","^[0-9]+$"))
            {
                error.Add("Invalid OTP");
            }
            // ExpDt only has to be non-empty. Its format is not checked.
            if(String.IsNullOrEmpty(ExpDt))
            {
                error.Add("Card Expiry Date required");
            }
            return error;
        }
    }
}
