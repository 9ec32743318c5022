/*
 * Pairs a CardNo with an InStatus string for a block-card call.
 */
namespace ElveTro.Models
{
    public class CbsBlockCardRequest
    {
        public string CardNo { get; set; }
        public string InStatus { get; set; }
    }
}
