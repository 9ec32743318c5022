/*
 * OTP validation request whose Validate method checks OneTimePass and RequestType; IsRegister,
 * PinType and CustNo are not checked.
 */
using System;
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class FSwitchOTPValidationRequest : IValidate
    {
        public string OneTimePass { get; set; }
        public string RequestType { get; set; }
        public bool IsRegister { get; set; }
        public string PinType { get; set; }
        public string CustNo { get; set; }

        public List<string> Validate()
        {
            var validate = new List<string>();
            // An empty OTP gets only "OTP is Required", because the length check below skips empty
            // values.
            if (string.IsNullOrEmpty(OneTimePass))
            {
                validate.Add("OTP is Required");
            }
            // Only the character count is checked, not whether the characters are digits. For
            // example, "12345" adds the message, while any six characters pass.
            if (!string.IsNullOrEmpty(OneTimePass) && OneTimePass.Length != 6)
            {
                validate.Add("OTP must be 6 Digit only");
            }
            if (string.IsNullOrEmpty(RequestType))
            {
                validate.Add("Request Type Required");
            }
            return validate;
        }
    }
}
