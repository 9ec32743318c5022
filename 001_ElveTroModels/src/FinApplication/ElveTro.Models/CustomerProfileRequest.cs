/*
 * Request that defaults customerNumber to "NA" and both flags to "N". Validate collects error
 * messages and returns an empty list when every check passes.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ElveTro.Models
{
    public class CustomerProfileRequest : IValidate
    {
        public string customerNumber { get; set; } = "NA";
        public string UpdateFlag { get; set; } = "N";

        public string acccountDetails { get; set; } = "N";
        public string updateEmailId { get; set; }

        public List<string> Validate()
        {
            List<string> ErrorList = new List<string>();

            if (string.IsNullOrEmpty(customerNumber))
            {
                ErrorList.Add("Invalid CustomerNumber");
            }
            // Null or empty input fails here as well as above, so the same message appears twice.
            // The default "NA" also fails.
            if (!Regex.IsMatch(customerNumber ?? string.Empty, @"^[0-9]+$"))
            {
                ErrorList.Add("Invalid CustomerNumber");
            }
            // Any run of N and Y passes, for example "NY" or "YYY". updateEmailId is never
            // checked.
            if (!Regex.IsMatch(UpdateFlag ?? string.Empty, @"^[NY]+$"))
            {
                ErrorList.Add("Invalid UpdateFlag");
            }
            if (!Regex.IsMatch(acccountDetails ?? string.Empty, @"^[NY]+$"))
            {
                ErrorList.Add("Invalid acccountDetails");
            }
            return ErrorList;
        }
    }
}
