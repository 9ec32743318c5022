/*
 * Validate passes only when Key equals the fixed literal exactly and case-sensitively; a null or
 * other Key gives one "Invalid Key" error.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class FSwitchGetBeneficiaryDetailsRequest : IValidate
    {
        public string Key { get; set; }

        public List<string> Validate()
        {
            List<string> Errors = new List<string>();
            if (this.Key != "BENFDETAILS")
                Errors.Add("Invalid Key");
            return Errors;
        }
    }
}
