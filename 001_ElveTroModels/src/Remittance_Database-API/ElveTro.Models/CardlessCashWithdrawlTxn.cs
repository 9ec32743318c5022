/*
 * One cardless withdrawal record, the element type of the history response list. Only
 * TransactionAmount is numeric; the flag, status and dates are strings.
 */
namespace ElveTro.Models
{
    public class CardlessCashWithdrawlTxn
    {  
        public string MobileNumber { get; set; }

        public string LbrCode { get; set; }

        public string PrdAcctId { get; set; }

        //FLAG
        public string Flag { get; set; }

        //STATUS
        public string TransactionStatus { get; set; }

        //AMOUNT
        public double TransactionAmount { get; set; }
        
        /// <summary>
        /// RequestDate and ProcessDate are strings with no format enforced here.
        /// </summary>
        public string RequestDate { get; set; }

        //ProcessDate
        public string ProcessDate { get; set; }

    }
}
