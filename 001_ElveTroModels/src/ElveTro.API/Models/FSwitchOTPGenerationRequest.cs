/*
 * OTP generation request whose Validate method requires only RequestType.
 */
using System;
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class FSwitchOTPGenerationRequest : IValidate
    {
        public string RequestType { get; set; }
        public string variable1 { get; set; }
        public string variable2 { get; set; }
        public string variable3 { get; set; }
        public string variable4 { get; set; }
        public string variable5 { get; set; }
        public string variable6 { get; set; }
        public List<string> Validate()
        {
            var validate = new List<string>();
            // variable1 through variable6 are never checked, so any of them may be null.
            if (string.IsNullOrEmpty(RequestType))
            {
                validate.Add("Request Type Required");
            }
            return validate;
        }
    }
}
