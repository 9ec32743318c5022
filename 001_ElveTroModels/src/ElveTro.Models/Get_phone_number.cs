/*
 * Checks that a phone-number request carries a Guid string.
 */
using System;
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class FSwitchGetPhoneNumberRequest : IValidate
    {
        public string Guid { get; set; }

        public List<string> Validate()
        {
            List<string> response = new List<string>();
            // Only null or empty is rejected; whitespace or a malformed Guid passes.
            if (String.IsNullOrEmpty(Guid))
            {
                response.Add("Enter a Guid");
            }
            return response;
        }
    }
}
