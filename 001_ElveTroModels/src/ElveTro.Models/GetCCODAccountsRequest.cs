/*
 * Carries a customer number for a CCOD account lookup and validates it.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ElveTro.Models
{
    public class GetCCODAccountsRequest:IValidate
    {
        public string CustomerNumber { get; set; }

        public List<string> Validate()
        {
            List<string> error = new List<string>();
            // The else-if produces at most one message. Null or empty input reports the missing
            // number; otherwise anything other than digits, such as "12-3", is reported as
            // invalid.
            if(string.IsNullOrEmpty(CustomerNumber))
            {
                error.Add("Customer Number is compulsory");
            }
            else if (!Regex.IsMatch(CustomerNumber, "^[0-9]+$"))
            {
                error.Add("Invalid Customer Number");
            }
            return error;
        }
    }
}
