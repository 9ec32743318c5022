/*
 * Response describing a customer's transaction limits. The doubles fall into total, used and
 * unused groups, each for amount and count, and each in percentage and absolute form. A list of
 * FSwitchLimitMaster rows comes with them. Nothing here computes the figures or ties unused to
 * total minus used, so they hold only what the sender set.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class FSwitchLimitManagementResponse
    {
        public string MobileNo { get; set; }
        public string CustomerNo { get; set; }
        public double Total_Percentage_Transaction_Limit { get; set; }
        public double Used_Percentage_Transaction_Limit { get; set; }
        public double UnUsed_Percentage_Transaction_Limit { get; set; }
        public double Total_Percentage_Transaction_Count { get; set; }
        public double Used_Percentage_Transaction_Count { get; set; }
        public double UnUsed_Percentage_Transaction_Count { get; set; }
        public double Total_Transaction_Limit { get; set; }
        public double Used_Transaction_Limit { get; set; }
        public double UnUsed_Transaction_Limit { get; set; }
        public double Total_Transaction_Count { get; set; }
        public double Used_Transaction_Count { get; set; }
        public double UnUsed_Transaction_Count { get; set; }
        public List<FSwitchLimitMaster> fSwitchLimitMasters { get; set; }
    }

    /// <summary>
    /// One limit definition, with the amount as a double and the count as an int, unlike the double
    /// counts in the response.
    /// </summary>
    public class FSwitchLimitMaster
    {
        public int Id { get; set; }
        public string Description { get; set; }
        public double tran_amount { get; set; }
        public int tran_count { get; set; }
    }
}
