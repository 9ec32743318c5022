/*
 * Asks for a convenience fee by biller, payment mode and amount, with message, device and channel
 * details; the reply wrapper holds one convfeeresp.
 */
namespace ElveTro.Models.RRBBBPS
{
    public class RRBConvenienceFessCalculatorRequest
    {
        public string msgid { get; set; }
        public string ip { get; set; }
        public string channel { get; set; }
        public string mac { get; set; }
        public string billerid { get; set; }
        public string paymentmode { get; set; }
        public string amount { get; set; }
        public string reqtime { get; set; }
    }

    public class RRBConvenienceFessCalculatorResponse
    {
        public convfeeresp convfeeresp { get; set; }
    }

}
