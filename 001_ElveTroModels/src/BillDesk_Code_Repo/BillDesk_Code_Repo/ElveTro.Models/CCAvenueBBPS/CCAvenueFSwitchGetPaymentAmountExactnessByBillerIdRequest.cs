/*
 * Request naming the biller whose payment-amount exactness is queried.
 */
namespace ElveTro.Models.CCAvenueBBPS
{
    public class CCAvenueFSwitchGetPaymentAmountExactnessByBillerIdRequest
    {
        public string BillerId { get; set; }
    }
}
