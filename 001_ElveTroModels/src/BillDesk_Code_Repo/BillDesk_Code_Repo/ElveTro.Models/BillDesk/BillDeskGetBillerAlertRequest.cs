/*
 * Request pairing a request-type string with the biller id whose alerts are wanted.
 */
namespace ElveTro.Models.BillDesk
{
    public class BillDeskGetBillerAlertRequest
    {
        public string RequestType { get; set; }
        public string billerid { get; set; }
    }
}
