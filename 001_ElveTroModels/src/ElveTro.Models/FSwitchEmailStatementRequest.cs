/*
 * Carries everything needed to email a statement: the recipient address, the attachment bytes, the
 * body, the subject and a password.
 */
namespace ElveTro.Models
{
    public class FSwitchEmailStatementRequest
    {
        public string EmailId { get; set; }
        public byte[] ByteArr { get; set; }
        public string Body { get; set; }
        public string Subject { get; set; }
        public string Password { get; set; }
    }
}
