/*
 * Request holding a customer number, which Validate requires to be non-empty and all digits.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class ModulewiseBalRequest:IValidate
    {
        public string CustomerNo { get; set; }

        public List<string> Validate()
        {
            var errorList = new List<string>();
            if(string.IsNullOrEmpty(CustomerNo))
            {
                errorList.Add("Enter Customer Number");
            }
            // Null is turned into an empty string for the regex, so a missing number adds both
            // errors, while "12 3" adds only "Invalid Customer Number".
            if(!System.Text.RegularExpressions.Regex.IsMatch(CustomerNo ?? "", "^[0-9]+$"))
            {
                errorList.Add("Invalid Customer Number");
            }

            return errorList;
        }
    }
}
