/*
 * Groups a list of Transaction records with the start and end of the date range they cover.
 */
using System.Collections.Generic;
using System;

namespace ElveTro.Models
{
    public class Transactions
    {
        public List<Transaction> Transaction { get; set; }
        public DateTime startDate { get; set; }
        public DateTime endDate { get; set; }
    }
}
