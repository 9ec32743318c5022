/*
 * Holds a Code, a Ki and an EncryptedBase64String, all as strings.
 */
namespace ElveTro.Models
{
    public class Data
    {
        public string Code { get; set; }
        
        public string Ki { get; set; }
        
        public string EncryptedBase64String { get; set; }
    }
}
