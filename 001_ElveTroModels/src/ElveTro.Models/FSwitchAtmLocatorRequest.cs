/*
 * Request for the ATM locator, which carries a single Key that must be exactly "ATM". Validate
 * collects every failing rule instead of stopping at the first one.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class FSwitchAtmLocatorRequest : IValidate
    {
        public string Key { get; set; }

        // sanitization
        public List<string> Validate()
        {
            var validate = new List<string>();
            // A null or empty Key also fails the next check, so it returns both "Enter Key" and
            // "Invalid Key".
            if (string.IsNullOrEmpty(Key))
            {
                validate.Add("Enter Key");
            }
            // The comparison is exact and case-sensitive, so "atm" or "ATM " is rejected.
            if (Key != "ATM")
            {
                validate.Add("Invalid Key");
            }
            return validate;
        }
    }
}
