/*
 * Repeats the request's Cardno and channelstatusCode properties and adds a ResponseStatus.
 */
namespace ElveTro.Models
{
    public class CbsChannelControlResponse
    {
        public string Cardno { get; set; }

        public string channelstatusCode { get; set; }
        public ResponseStatus ResponseStatus { get; set; }

    }
}
