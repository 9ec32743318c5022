/*
 * Carries the fields of a one-time-password request and checks them through IValidate.Validate.
 * Validate runs every rule and collects each failure as a message, so an empty list means the
 * request passed. MobileNumber and RequestType are not checked.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class GetOTPRequest:IValidate
    {
        public string MobileNumber { get; set; }
        public string CardNo { get; set; }
        public string ExpDt { get; set; }
        public string COffSet { get; set; }
        public string POffSet { get; set; }
        public string RequestType { get; set; }

        public List<string> Validate()
        {
            var errorlist = new List<string>();
            if (string.IsNullOrEmpty(COffSet))
            {
                errorlist.Add("COffSet is Required");
            }
            if (string.IsNullOrEmpty(POffSet))
            {
                errorlist.Add("POffSet Required");
            }

            // A card number is optional. Only a non-empty value shorter than 16 characters is
            // rejected, so "1234" fails, while a null card number or one of 16 or more characters
            // passes.
            if (!string.IsNullOrEmpty(CardNo))
            {
                if (CardNo.Length < 16) errorlist.Add("Invalid Card No");
            }
            if (string.IsNullOrEmpty(ExpDt))
            {
                errorlist.Add("Expiry date Required");
            }
               
            return errorlist;
        }
    }
}
