/*
 * Request carrying a key that Validate accepts only when it equals "ALLBRANCH" exactly.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class SELLATECAllBranchLocatorRequest
    {
        public string Key { get; set; }
        public List<string> Validate()
        {
            var errorList = new List<string>();
            if (string.IsNullOrEmpty(Key)) {
                errorList.Add("Enter Key");
            }
            // A null or empty key also differs from "ALLBRANCH", so it adds both "Enter Key" and
            // "Invalid Key", while "allbranch" adds only "Invalid Key".
            if (Key != "ALLBRANCH")
            {
                errorList.Add("Invalid Key");
            }
          
            return errorList;
        }

    }
}
