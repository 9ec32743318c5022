/*
 * Carries IFSC branch records: a request with branch, location and contact fields, RTGSYN, NEFTYN
 * and HOYN flags as strings and a ReqType, and a response that echoes the same fields with a
 * ResponseStatus. The response can also hold a list of BankDetails summaries and a list of further
 * responses of its own type, so one reply can carry many branch records, each shaped like the
 * top-level one.
 */
using System.Collections.Generic;

namespace ElveTro.Models
{
    public class FSwitchIFSCManagementRequest
    {

        public string IFSCCode { get; set; }

        public string MICR { get; set; }

        public string city { get; set; }

        public string state { get; set; }

        public string District { get; set; }

        public string BankName { get; set; }

        public string Branchname { get; set; }

        public string Address { get; set; }

        public string MobileNo { get; set; }

        public string RTGSYN { get; set; }

        public string NEFTYN { get; set; }

        public string HOYN { get; set; }

        public string ReqType { get; set; }
    }

    public class FswitchIFSCManagementResponse
    {

        public ResponseStatus Status { get; set; }

        public string IFSCCode { get; set; }

        public string MICR { get; set; }

        public string city { get; set; }

        public string state { get; set; }

        public string District { get; set; }

        public string BankName { get; set; }

        public string Branchname { get; set; }

        public string Address { get; set; }

        public string MobileNo { get; set; }

        public string RTGSYN { get; set; }

        public string NEFTYN { get; set; }

        public string HOYN { get; set; }

        public List<BankDetails> Bankdetails { get; set; }

        /// <summary>
        /// Each nested response has its own Listifscresponse, so the shape allows nesting to any
        /// depth.
        /// </summary>
        public List<FswitchIFSCManagementResponse> Listifscresponse { get; set; }
    }
    public class BankDetails
    {
        public string BankName { get; set; }

        public string Branchname { get; set; }

        public string state { get; set; }

        public string city { get; set; }
    }
}
