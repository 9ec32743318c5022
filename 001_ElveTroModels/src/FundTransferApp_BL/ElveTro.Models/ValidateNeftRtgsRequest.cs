/*
 * Carries validation input: from and to accounts, payee name, IFSC, customer number, TPin and OTP,
 * a double Amount and an int PaymentType. It has the same members as
 * ValidateNeftRtgsTransactionRequest.
 */
namespace ElveTro.Models
{
    public class ValidateNeftRtgsRequest
    {
         public string FromAccNo { get; set; }
         public string ToAccNo { get; set; }
         public string ToName { get; set; }
         public double Amount { get; set; }
         public string Remarks { get; set; }
         public int PaymentType { get; set; }
         public string TPin { get; set; }
         public string OTP { get; set; }
         public string Ifsc { get; set; }
         public string CustNo { get; set; }
    }
}
