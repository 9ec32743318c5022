/*
 * Pairs a card number with a channelstatusCode string for channel control.
 */
namespace ElveTro.Models
{
    public class CbsChannelControlRequest
    {
        public string Cardno { get; set; }

        public string channelstatusCode { get; set; }

    }
}
