/*
 * Plain data holders with settable properties and no logic: one pairs header text and an image
 * string with Xamarin.Forms colors, the others carry strings for a TPIN check and a payment
 * account.
 */
using Xamarin.Forms;

namespace PrineRo.Models
{
    public class BBPSModel
    {
        public string FinHeaderText { get; set; }
        public string ImageUrll { get; set; }
        public Color backcolor { get; set; }
        public Color fColor { get; set; }
    }
    /// <summary>
    /// Values are stored exactly as set; nothing here checks their format or presence.
    /// </summary>
    public class ValidateTPINRequest
    {
        public string CustomerMobileNumber { get; set; }
        public string MMID { get; set; }
        public string TPIN { get; set; }
    }
    public class PaymentAccount
    {
        public string payment_method { get; set; }
        public string account_number { get; set; }
        public string ifsc { get; set; }
    }
}
