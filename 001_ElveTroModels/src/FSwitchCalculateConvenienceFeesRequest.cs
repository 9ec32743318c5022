/*
 * Sends biller id, payment channel and mode, the Mti value and the bill amount to work out a
 * convenience fee; the response returns that fee as a string with a ResponseStatus.
 */
namespace ElveTro.Models
{
    public class FSwitchCalculateConvenienceFeesRequest
    {
        public string BillerId { get; set; }
        public string PaymentChannel { get; set; }
        public string PaymentMode { get; set; }
        public string Mti { get; set; }
        public string BillAmount { get; set; }
    }

    public class FSwitchCalculateConvenienceFeesResponse
    {
        public string convinienceFee { get; set; }

        public ResponseStatus ResponseStatus { get; set; }
    }
}
