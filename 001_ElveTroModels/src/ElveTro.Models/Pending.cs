/*
 * Holds a double amount and a transactionTypeSpecified flag, false by default.
 */
namespace ElveTro.Models
{
    public class Pending
    {
        public bool transactionTypeSpecified { get; set; }
        public double amount { get; set; }
    }
}
