/*
 * Carries customer feedback: the request type, service name, mobile, customer and account, and the
 * feedback text. Its Validate method checks only the account number.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ElveTro.Models
{
    public class FSwitchFeedbackRequest
    {
        public string ReqType { get; set; }
        public string ServiceName { get; set; }
        public string MobileNo { get; set; }
        public string CustNo { get; set; }
        public string FeedBack { get; set; }
        public string AccountNumber { get; set; }

        // sanitization
        public List<string> Validate()
        {
            var validate = new List<string>();
            // An empty account number passes. A value that is present must be digits only, so "12
            // 34" is rejected.
            if (!string.IsNullOrEmpty(AccountNumber))
            {
                if (!Regex.IsMatch(AccountNumber, @"^[0-9]+$"))
                {
                    validate.Add("Invalid Account Number");
                }
            }
            return validate;
        }
    }
}
