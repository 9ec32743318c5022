/*
 * Groups an account with its transaction list. Both balances read as zero when never set.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class MiniStatementDto
    {
        public Account Account { get; set; }
        public List<TransactionList> TransactionLists { get; set; }
        public double ClearBalance { get; set; } = 0.00;
        public double TotalBalance { get; set; } = 0.00;
    }
}
