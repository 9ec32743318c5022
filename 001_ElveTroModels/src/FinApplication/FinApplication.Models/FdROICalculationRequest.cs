/*
 * Term given as int NoOfmonth and NoOfdays, with a double Amount and string product, debit account
 * and frequency fields.
 */
namespace ElveTro.Models
{
    public class FdROICalculationRequest
    {
        public string ProductCode { get; set; }

        public int NoOfmonth { get; set; }

        public int NoOfdays { get; set; }

        public double Amount { get; set; }

        public string DebitAccountNumber { get; set; }

        public string Frequecy { get; set; }
    }
}
