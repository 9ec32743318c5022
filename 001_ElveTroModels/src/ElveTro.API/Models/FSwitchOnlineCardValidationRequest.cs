/*
 * Card validation request carrying card, account, customer and identity fields.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class FSwitchOnlineCardValidationRequest : IValidate
    {
        public string CardNo { get; set; }
        public string AccNo { get; set; }
        public string ExpiryDt { get; set; }
        public string Cvv { get; set; }
        public string RequestType { get; set; }
        public string CustNo { get; set; }
        public string Customername { get; set; }
        public string ProductCode { get; set; }
        public string IdentityType { get; set; }
        public string IdentityValue { get; set; }

        /// <summary>
        /// Validate runs no checks and returns a new empty list, so every field value is accepted
        /// here.
        /// </summary>
        public List<string> Validate()
        {
            var validate = new List<string>();
            return validate;
        }
    }
}
