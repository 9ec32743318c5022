/*
 * Asks for a biller's parameters by message, device, channel, request time and biller id; the
 * reply wrapper holds a single billerparamresp.
 */
namespace ElveTro.Models.RRBBBPS
{
    public class RRBBillerParameterRequest
    {
        public string msgid { get; set; }
        public string ip { get; set; }
        public string channel { get; set; }
        public string mac { get; set; }
        public string reqtime { get; set; }
        public string billerid { get; set; }
    }

    public class RRBBillerParameterResponse
    {
        public billerparamresp billerparamresp { get; set; }
    }

}
