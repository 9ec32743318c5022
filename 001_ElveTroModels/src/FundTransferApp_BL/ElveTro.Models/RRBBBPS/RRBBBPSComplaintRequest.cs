/*
 * Carries every complaint request field as a string: mobile number, date range, transaction id,
 * and complaint id, type, reason and description. Nothing here marks any field as required.
 */
namespace ElveTro.Models.RRBBBPS
{
    public class RRBBBPSComplaintRequest
    {
            public string msgid { get; set; }
            public string ip { get; set; }
            public string channel { get; set; }
            public string mac { get; set; }
            public string servicereq { get; set; }
            public string mobile { get; set; }
            /// <summary>
            /// The from and to dates are plain strings, so no date format is enforced by this
            /// class.
            /// </summary>
            public string fromdate { get; set; }
            public string todate { get; set; }
            public string comptype { get; set; }
            public string reqtime { get; set; }
            public string bbpstranid { get; set; }
            public string issuecode { get; set; }
            public string description { get; set; }
            public string compid { get; set; }
            public string compreason { get; set; }
    }


}
