/*
 * Describes one fixed deposit product. It carries the scheme and product names and codes, the
 * minimum and maximum deposit amounts, an auto-renewal marker, and tenure bounds given separately
 * in days and in months.
 */
namespace ElveTro.Models
{
    public class FSwitchFdProducts
    {
        public string SchemaName { get; set; }
        public string ProductCode { get; set; }
        public string ProductName { get; set; }
        public double MinDepositAmt { get; set; }
        public double MaxDepositAmt { get; set; }
        public string AutoRenewal { get; set; }
        /// <summary>
        /// The day bounds and the month bounds are kept as two separate int pairs. A requested
        /// tenure in days can be checked against MinTenorInDays and MaxTenorInDays.
        /// </summary>
        public int MinTenorInDays { get; set; }
        public int MaxTenorInDays { get; set; }
        public int MinTenorInMonths { get; set; }
        public int MaxTenorInMonths { get; set; }
    }
}
