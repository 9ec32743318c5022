/*
 * Describes one transaction row.
 */
using System;

namespace ElveTro.Models
{
    public class TransactionList
    {
        public int SrNo { get; set; }
        public string TrnDate { get; set; }
        public string Descb { get; set; }
        public string Type { get; set; }
        /// <summary>
        /// Amount is a double but Balance is a string, so any arithmetic on Balance needs it parsed
        /// first.
        /// </summary>
        public double Amount { get; set; }
        public string InstrumentNo { get; set; }
        public string Balance { get; set; }
        public string TimeStamp { get; set; }
        public string ChqNo { get; set; }
        public string Status { get; set; }
        public string TransactionId { get; set; }
    }

}
