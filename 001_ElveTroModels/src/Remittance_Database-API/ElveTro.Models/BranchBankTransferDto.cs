/*
 * Two property bags with no logic. One holds a transaction record entirely as strings. The other
 * pairs an Account with double-valued amounts and balances and a DbOrCr string.
 */
using System.Xml.Serialization;

namespace ElveTro.Models
{
    public class TransactionDetail
    {
        public string TransactionRefId { get; set; }

        public string AgentID { get; set; }

        public string BillerId { get; set; }

        /// <summary>
        /// Amount is a string here, so any arithmetic needs it parsed first.
        /// </summary>
        public string Amount { get; set; }

        public string TransactionDate { get; set; }

        public string Status { get; set; }
    }

     
    public class BranchBankTransferDto
    {
        public Account account { get; set; }
        public double trnAmt { get; set; }
        public double chgAmt { get; set; }
        public double srcClrBlc { get; set; }
        public double srcTotalBlc { get; set; }
        public double dstClrBlc { get; set; }
        public double destTotalBlc { get; set; }
        public string DbOrCr { get; set; }
    }
}
