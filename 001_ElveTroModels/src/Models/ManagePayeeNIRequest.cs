/*
 * Carries a payee management request and validates it by request type through IValidate. The
 * requestType string selects the rule set: ADD, VIEW or DELETE, matched case-sensitively. Errors
 * accumulate, and an empty list means the request passed.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class ManagePayeeNIRequest : IValidate
    {
        public string requestType { get; set; }
        public string mobileNumber { get; set; }
        public string customerNumber { get; set; }
        public string payeeType { get; set; }
        public string payeeSubType { get; set; }
        public string payeeName { get; set; }
        public string payeeMobileNumber { get; set; }
        public string payeeMmid { get; set; }
        public string accountNumber { get; set; }
        public string ifscCode { get; set; }
        public string accountType { get; set; }
        public string TPin { get; set; }


        public List<string> Validate()
        {
            var errorList = new List<string>();
            // ADD requires customer number, payee name, payee mobile, account number and IFSC to
            // be non-empty, without format checks. payeeType, accountType and TPin are not
            // checked.
            if(requestType == "ADD")
            {
                if(string.IsNullOrEmpty(customerNumber))
                {
                    errorList.Add("Customer Number Required");
                }
                if (string.IsNullOrEmpty(payeeName))
                {
                    errorList.Add("Payee Name Required");
                }
                if (string.IsNullOrEmpty(payeeMobileNumber))
                {
                    errorList.Add("Payee Mobile Number Required");
                }
                if (string.IsNullOrEmpty(accountNumber))
                {
                    errorList.Add("Payee AccountNumber Required");
                }
                if (string.IsNullOrEmpty(ifscCode))
                {
                    errorList.Add("Payee Ifsc Code Required");
                }
            }
            else if(requestType == "VIEW")
            {
                if (string.IsNullOrEmpty(customerNumber)) errorList.Add("Invalid Customer Number");
                // The null-coalesce lets the regex run on a missing value. A null or empty
                // customer number therefore adds "Invalid Customer Number" twice, while "12A" adds
                // it once.
                if (!System.Text.RegularExpressions.Regex.IsMatch(customerNumber ?? "", "^[0-9]+$")) errorList.Add("Invalid Customer Number");
                if (string.IsNullOrEmpty(mobileNumber)) errorList.Add("Invalid Mobile Number");
                
            }
            else if (requestType == "DELETE")
            {
                // DELETE applies the same customer-number checks as VIEW and additionally requires
                // the account number and mobile number.
                if (string.IsNullOrEmpty(customerNumber)) errorList.Add("Invalid Customer Number");
                if (!System.Text.RegularExpressions.Regex.IsMatch(customerNumber ?? "", "^[0-9]+$")) errorList.Add("Invalid Customer Number");
                if (string.IsNullOrEmpty(accountNumber)) errorList.Add("Invalid Account Number");
                if (string.IsNullOrEmpty(mobileNumber)) errorList.Add("Invalid Mobile Number");
            }
            else
            {
                // This branch is reached for null, for lower-case "add", and for any unlisted
                // value, because == compares strings exactly.
                errorList.Add("Invalid Request type");
            }

            return errorList;
        }
    }
}
