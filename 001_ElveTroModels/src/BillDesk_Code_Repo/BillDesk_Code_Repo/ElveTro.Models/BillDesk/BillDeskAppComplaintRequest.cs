/*
 * Model the app-side complaint exchange. BillDeskAppComplaintRequest carries the complaint type,
 * mobile, customer number, source reference, disposition and description. BillDeskAppComplaintRes
 * and BillDeskAppComplaintResponse declare the same twenty members, ending in a ComplaintError.
 * The request has no biller id, while the responses return billerid and biller_name plus ids such
 * as complaintid, bbps_ref_no and paymentid. All scalar values are strings.
 */
namespace ElveTro.Models.BillDesk
{
    public class BillDeskAppComplaintRequest
    {
        public string complaint_type { get; set; }
        public string mobile { get; set; }
        public string CustNo { get; set; }
        public string source_ref_no { get; set; }
        public string disposition { get; set; }
        public string complaint_desc { get; set; }
    }

    /// <summary>
    /// Member for member the same as BillDeskAppComplaintResponse below, yet a separate type, so
    /// values move between the two only by copying each property.
    /// </summary>
    public class BillDeskAppComplaintRes
    {
        public string objectid { get; set; }
        public string complaintid { get; set; }
        public string billerid { get; set; }
        public string biller_name { get; set; }
        public string mobile { get; set; }
        public string complaint_date { get; set; }
        public string compaint_type { get; set; }
        public string complaint_reason { get; set; }
        public string disposition { get; set; }
        public string complaint_desc { get; set; }
        public string complaint_status { get; set; }
        public string complaint_remarks { get; set; }
        public string assigned { get; set; }
        public string response_status { get; set; }
        public string response_description { get; set; }
        public string isbillerbbps { get; set; }
        public string bbps_ref_no { get; set; }
        public string source_ref_no { get; set; }
        public string paymentid { get; set; }
        public string payment_amount { get; set; }
        /// <summary>
        /// Error details travel in the same object as the complaint fields, so one response can
        /// hold both at once.
        /// </summary>
        public ComplaintError Complainterr { get; set; }
    }
    public class BillDeskAppComplaintResponse
    {
        public string objectid { get; set; }
        public string complaintid { get; set; }
        public string billerid { get; set; }
        public string biller_name { get; set; }
        public string mobile { get; set; }
        public string complaint_date { get; set; }
        public string compaint_type { get; set; }
        public string complaint_reason { get; set; }
        public string disposition { get; set; }
        public string complaint_desc { get; set; }
        public string complaint_status { get; set; }
        public string complaint_remarks { get; set; }
        public string assigned { get; set; }
        public string response_status { get; set; }
        public string response_description { get; set; }
        public string isbillerbbps { get; set; }
        public string bbps_ref_no { get; set; }
        public string source_ref_no { get; set; }
        public string paymentid { get; set; }
        public string payment_amount { get; set; }
        public ComplaintError Complainterr { get; set; }
    }
}
