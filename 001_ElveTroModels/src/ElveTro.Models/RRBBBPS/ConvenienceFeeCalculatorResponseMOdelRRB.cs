/*
 * Returns a fee reply: message id, convfee and couconvfee values as strings, response code,
 * reason, reference id and time.
 */
namespace ElveTro.Models.RRBBBPS
{
    public class convfeeresp
    {
        public string msgid { get; set; }
        public string convfee { get; set; }
        public string couconvfee { get; set; }
        public string respcode { get; set; }
        public string respreason { get; set; }
        public string refid { get; set; }
        public string resptime { get; set; }
    }




}
