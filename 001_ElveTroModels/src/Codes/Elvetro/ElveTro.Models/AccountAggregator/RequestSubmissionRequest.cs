/*
 * Bundles version, timestamp, transaction id, data range and consent into one submission request.
 */
namespace ElveTro.Models.AccountAggregator
{
    public class RequestSubmissionRequest
    {
        public string ver { get; set; }
        public string timestamp { get; set; }
        public string txnid { get; set; }
        public Fidatarange fiDataRange { get; set; }
        public Consent_Submission consent { get; set; }
    }
}
