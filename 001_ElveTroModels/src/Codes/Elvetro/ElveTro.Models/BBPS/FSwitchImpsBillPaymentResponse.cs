/*
 * Pairs an Imps bill payment object with a response status.
 */
namespace ElveTro.Models.BBPS
{
    public class FSwitchImpsBillPaymentResponse
    {
       public ImpsBillPaymentDto ImpsBillPaymentDto { get; set; }
       public ResponseStatus ResponseStatus { get; set; }
    }
}
