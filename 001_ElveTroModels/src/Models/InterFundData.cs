/*
 * Three string properties, one of them an encrypted Base64 payload.
 */
namespace ElveTro.Models
{
    public class InterFundData
    {
        public string Code { get; set; }
        public string Ki { get; set; }
        public string EncryptedBase64String { get; set; }
    }
}
