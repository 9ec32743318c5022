/*
 * Holds the session identifier returned after a financial information request is submitted.
 */
using Newtonsoft.Json.Linq;

namespace ElveTro.Models.AccountAggregator
{
    public class FIRequestSubmissionResponse
    {
        public string sessionId { get; set; }
    }
}
