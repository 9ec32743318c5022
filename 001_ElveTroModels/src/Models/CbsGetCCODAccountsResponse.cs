/*
 * Request only, with CustomerNumber as its single field.
 */
namespace ElveTro.Models
{
    public class CbsGetCCODAccountsRequest
    {
        public string CustomerNumber { get; set; }
    }
}
