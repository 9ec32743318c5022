using System.Collections.Generic;

namespace ElveTro.Models
{
    public class SendTransactionStatusDto
    {
        public List<TransactionDetail> TransactionDetails { get; set; }
    }
}
