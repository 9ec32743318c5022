/*
 * Carries a customer number and TPin. Validate builds and returns a new empty list on every call,
 * whatever the field values are.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class TPINValidationRequest
    {
        public string customerNumber { get; set; }
        public string TPin { get; set; }


        public List<string> Validate()
        {
            List<string> errors = new List<string>();  
            return errors;
        }        

    }
}
