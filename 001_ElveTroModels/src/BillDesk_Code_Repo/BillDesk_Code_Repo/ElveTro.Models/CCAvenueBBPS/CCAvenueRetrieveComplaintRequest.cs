/*
 * Complaint lookup by complaint id and type, with the customer number.
 */
namespace ElveTro.Models.CCAvenueBBPS
{
    public class CCAvenueRetrieveComplaintRequest
    {
        public string complaintid { get; set; }
        public string complaint_type { get; set; }
        public string Custno { get; set; }
    }
}
