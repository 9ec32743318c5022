/*
 * Request naming the biller whose customer parameters are wanted.
 */
namespace ElveTro.Models.CCAvenueBBPS
{
    public class CCAvenueFSwitchGetCustomerParamsByBillerIdRequest
    {
        public string billerId { get; set; }
    }
}
