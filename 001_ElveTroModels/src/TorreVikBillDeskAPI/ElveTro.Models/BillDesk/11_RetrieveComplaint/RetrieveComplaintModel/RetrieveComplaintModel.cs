/*
 * Carries a complaint lookup. RetrieveComplaintRequest holds the complaintid, complaint_type and
 * Custno that are sent in. RetrieveComplaintResponse holds one complaint's record with its biller,
 * status, assignment and linked payment fields. Every field is a string, with no parsing or
 * checks, and starts as null.
 */
namespace ElveTro.Models.BillDesk
{
  public class RetrieveComplaintRequest
  {
    public string complaintid { get; set; }
    public string complaint_type { get; set; }
    public string Custno { get; set; }
  }

  public class RetrieveComplaintResponse

  {
    public string objectid { get; set; }
    public string complaintid { get; set; }
    public string billerid { get; set; }
    public string biller_name { get; set; }
    public string complaint_date { get; set; }
    public string complaint_type { get; set; }
    public string disposition { get; set; }
    public string complaint_desc { get; set; }
    public string complaint_status { get; set; }
    public string assigned { get; set; }
    public string response_code { get; set; }
    public string response_status { get; set; }
    public string paymentid { get; set; }
    public string source_ref_no { get; set; }
    public string payment_amount { get; set; }

  }

}
