/*
 * Request carrying only the biller id used to fetch one biller's details.
 */
namespace ElveTro.Models.BillDesk
{
    public class BillDeskRetrieveBillerByBillerIdRequest
    {
        public string BillerId { get; set; }
    }
}
