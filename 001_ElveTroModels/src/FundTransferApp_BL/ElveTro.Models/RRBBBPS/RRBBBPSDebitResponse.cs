/*
 * Holds the debit reply under the bbpsdebitresp key, echoing msgid and tranid with response code,
 * reason, txnrefno and time.
 */
namespace ElveTro.Models.RRBBBPS
{
    public class RRBBBPSDebitResponse
    {
        public bbpsdebitresp bbpsdebitresp { get; set; }
    }
    public class bbpsdebitresp
    {
        public string msgid { get; set; }
        public string tranid { get; set; }
        public string respcode { get; set; }
        public string respreason { get; set; }
        public string txnrefno { get; set; }
        public string resptime { get; set; }
    }
}
