/*
 * Request for cardless cash history, keyed by a single Key that must equal "HISTORY". Every
 * failing rule adds its own message.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class FSwitchCardlessCashHistRequest : IValidate
    {
        public string Key { get; set; }

        // sanitization
        public List<string> Validate()
        {
            var validate = new List<string>();
            // A missing Key also fails the exact-match check below, so it yields both "Key
            // Compulsory" and "Invalid Key".
            if (string.IsNullOrEmpty(Key))
            {
                validate.Add("Key Compulsory");
            }
            if (Key != "HISTORY")
            {
                validate.Add("Invalid Key");
            }
            return validate;
        }
    }
}
