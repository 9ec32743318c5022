/*
 * Validate accepts only the exact key "ALLBRANCH". A null or empty key yields both "Enter Key" and
 * "Invalid Key".
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class FSwitchAllBranchLocatorRequest : IValidate
    {
        public string Key { get; set; }

        public List<string> Validate()
        {
            List<string> ErrorList = new List<string>();
            if (string.IsNullOrEmpty(Key))
            {
                ErrorList.Add("Enter Key");
            }
            // The comparison is ordinal and case-sensitive, so "AllBranch" or a key with spaces
            // fails.
            if (Key != "ALLBRANCH")
            {
                ErrorList.Add("Invalid Key");
            }
            return ErrorList;
        }
    }
}
