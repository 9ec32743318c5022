/*
 * Filters the customer registration report by date range, user status and customer number.
 */
namespace ElveTro.Models
{
    public class FSwitchCustomerRegistrationReportRequest
    {
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string UserStatus { get; set; }
        public string CustNo { get; set; }
    }
}
