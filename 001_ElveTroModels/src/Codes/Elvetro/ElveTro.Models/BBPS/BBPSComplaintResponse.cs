/*
 * Shapes a complaint lookup reply: a response code and message, complaint identifiers and status
 * fields, and a list of transactions tied to the complaint.
 */
using System.Collections.Generic;

namespace ElveTro.Models.BBPS
{
    public class BBPSComplaintResponse
    {
        public string ResponseCode { get; set; }
        public string ResponseMessage { get; set; }
        public List<ComplainTxn> ComplTxns { get; set; }
        public string ComplaintId { get; set; }
        public string OpenComplaint { get; set; }
        public string Assigned { get; set; }
        public string complaintStatus { get; set; }
    }

    public class ComplainTxn
    {
        public string TxnDate { get; set; }
        public string Billername { get; set; }
        public string BillerCategory { get; set; }
        public string TxnStatus { get; set; }
        /// <summary>
        /// The amount is a string, so parse it before summing or comparing.
        /// </summary>
        public string Amt { get; set; }
        public string CCF { get; set; }
        public string TxnReferenceId { get; set; }
    }

}
