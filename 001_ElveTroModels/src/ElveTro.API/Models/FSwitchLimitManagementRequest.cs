/*
 * Carries a request type, a customer number and an integer limit id.
 */
namespace ElveTro.Models
{
    public class FSwitchLimitManagementRequest
    {
        public string RequestType { get; set; }
        public string CustomerNumber { get; set; }
        public int LimitId { get; set; }
    }
}
