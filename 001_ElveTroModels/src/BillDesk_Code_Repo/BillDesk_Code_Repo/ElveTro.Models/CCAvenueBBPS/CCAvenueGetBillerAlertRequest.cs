/*
 * Same two fields as BillDeskGetBillerAlertRequest: request type and biller id.
 */
namespace ElveTro.Models.CCAvenueBBPS
{
    public class CCAvenueGetBillerAlertRequest
    {
        public string RequestType { get; set; }
        public string billerid { get; set; }
    }
}
