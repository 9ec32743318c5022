/*
 * One login history row: user, customer, mobile and name, with date and time kept as separate
 * strings.
 */
namespace ElveTro.Models
{
    public class FSwitchLoginHistoryResponse
    {
        public string UserId { get; set; }
        public string LoginDate { get; set; }
        public string CustomerNo { get; set; }
        public string MobileNo { get; set; }
        public string LoginTime { get; set; }
        public string CustomerName { get; set; }
    }
}
