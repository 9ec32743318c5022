/*
 * Names the beneficiary to delete. Validate returns one "Invalid BeneficiaryName" error when the
 * name is null or empty, otherwise an empty list; a whitespace-only name passes.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class FSwitchDeleteBeneficiaryRequest : IValidate
    {
        public string BeneficiaryName { get; set; }

        public List<string> Validate()
        {
            List<string> Errors = new List<string>();
            if (string.IsNullOrEmpty(this.BeneficiaryName))
                Errors.Add("Invalid BeneficiaryName");
            return Errors;
        }
    }
}
