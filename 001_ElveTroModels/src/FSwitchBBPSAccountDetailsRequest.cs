/*
 * Validate accepts the request only when Key exactly matches the fixed literal, comparing
 * case-sensitively; a null or different Key yields one "Invalid Key" error.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class FSwitchBBPSAccountDetailsRequest : IValidate
    {
        public string Key { get; set; }

        public List<string> Validate()
        {
            List<string> Errors = new List<string>();
            if (this.Key != "BBPSACDETAILS")
                Errors.Add("Invalid Key");
            return Errors;
        }
    }
}
