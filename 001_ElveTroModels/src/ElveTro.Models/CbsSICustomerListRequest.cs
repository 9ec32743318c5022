/*
 * Filters a customer list by customer, account, branch, a data flag and a record count, all as
 * strings.
 */
namespace ElveTro.Models
{
    public class CbsSICustomerListRequest
    {
   public string CostumerId { get; set; }
        public string DataFlag { get; set; }
        public string AccountNo { get; set; }
        public string BranchCode { get; set; }
        public string NoofRecords { get; set; }
    }
}
