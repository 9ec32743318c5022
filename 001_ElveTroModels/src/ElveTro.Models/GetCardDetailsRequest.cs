/*
 * Carries branch, account, customer, EnrollId and name fields for a card details lookup.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class GetCardDetailsRequest:IValidate
    {
        public int BranchCode { get; set; }
        public string AccountNo { get; set; }
        public string AccountNo15Dig { get; set; }
        public string CustNo { get; set; }
        public string EnrollId { get; set; }
        public string CustName { get; set; }

        /// <summary>
        /// Validate returns a new empty list on every call, so every instance passes whatever its
        /// fields hold.
        /// </summary>
        public List<string> Validate()
        {
            List<string> error = new List<string>();
            
            return error;
        }
    }
}
