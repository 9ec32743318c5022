/*
 * Mobile validation request with several boolean flags and Validate, which checks only the
 * customer number. Account, Dob and the string isCorporate field, a bool elsewhere, are never
 * checked.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ElveTro.Models
{
    public class FSwitchMobileValidationRequest :IValidate
    {
        public string Key { get; set; }
        public string CustNo { get; set; }
        public bool isForgotPassword { get; set; }
        public bool isForgotUserID { get; set; }
        public bool Iskyc { get; set; }
        public bool isUnlockUserId { get; set; }
        public string Account  { get; set; }
        public string Dob { get; set; }
        public string isCorporate { get; set; }

        public List<string> Validate()
        {
            var validate = new List<string>();
            if (!string.IsNullOrEmpty(CustNo))
            {
                // A present CustNo must be all digits, so "12A" adds the message; a null or empty
                // CustNo passes.
                if (!Regex.IsMatch(CustNo, @"^[0-9]+$")) validate.Add("Invalid Customer Number");
            }
            return validate;
        }
    }
}
