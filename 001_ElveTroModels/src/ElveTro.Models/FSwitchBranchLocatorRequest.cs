/*
 * Request for branch search by pincode. Validate requires a pincode that is exactly six characters
 * long.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class FSwitchBranchLocatorRequest : IValidate
    {
        public string Pincode { get; set; }

        // sanitization
        public List<string> Validate()
        {
            var validate = new List<string>();
            // When the pincode is missing, only this message is returned; the length check is
            // skipped.
            if (string.IsNullOrEmpty(Pincode))
            {
                validate.Add("Enter Pincode");
            }
            else if (!string.IsNullOrEmpty(Pincode))
            {
                // Only the length is checked, not the characters. "12345a" passes, while "12345"
                // and "1234567" each get the length message.
                if (!(Pincode.Length == 6))
                {
                    validate.Add("Punclode Length must be 6 digit");
                }
            }
            return validate;
        }
    }
}
