/*
 * Pairs a limit-check request, keyed by transaction type, customer and account number, with a
 * response carrying the daily limit, the used part and the pending remainder as strings plus a
 * ResponseStatus.
 */
namespace ElveTro.Models
{
    public class FSwitchFundTrfCurrentLimitChkRequest
    {        
            public string TransactionType { get; set; }

            public string CustomerNo { get; set; }

            public string AccountNumber { get; set; }
        
        
    }

    public class FSwitchFundTrfCurrentLimitChkResponse
    {
        public string TransationType { get; set; }

        public string DailyLimt { get; set; }

        public string UsedDailyLimit { get; set; }

        public string PendingLimit { get; set; }

        public ResponseStatus ResponseStatus { get; set; }
    }
}
