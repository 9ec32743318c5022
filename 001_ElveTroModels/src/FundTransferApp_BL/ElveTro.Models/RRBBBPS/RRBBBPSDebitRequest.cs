/*
 * Carries a debit instruction: debit account, amount, two fee fields, narration and ids, all as
 * strings.
 */
namespace ElveTro.Models.RRBBBPS
{
    public class RRBBBPSDebitRequest
    {
        public string msgid { get; set; }
        public string tranid { get; set; }
        public string dracno { get; set; }
        public string amt { get; set; }
        public string convfee { get; set; }
        public string couconvfee { get; set; }
        public string narration { get; set; }
        public string reqtime { get; set; }
    }
}
