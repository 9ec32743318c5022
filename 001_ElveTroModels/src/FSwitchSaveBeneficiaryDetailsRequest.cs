/*
 * Saves a beneficiary name with a Json string. Validate checks each field on its own for null or
 * empty, so two failures give "Invalid BeneficiaryName" then "Invalid Json"; an empty list means
 * the request passed.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class FSwitchSaveBeneficiaryDetailsRequest : IValidate
    {
        public string BeneficiaryName { get; set; }

        public string Json { get; set; }

        public List<string> Validate()
        {
            List<string> Errors = new List<string>();
            if (string.IsNullOrEmpty(this.BeneficiaryName))
                Errors.Add("Invalid BeneficiaryName");
            if (string.IsNullOrEmpty(this.Json))
                Errors.Add("Invalid Json");
            return Errors;
        }
    }
}
