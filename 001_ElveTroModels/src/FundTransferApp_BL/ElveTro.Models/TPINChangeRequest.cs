/*
 * Carries a mobile number with old and new TPIN strings.
 */
namespace ElveTro.Models
{
    public class TPINChangeRequest
    {
        public string MobileNumber { get; set; }
        public string OldTPin { get; set; }
        public string NewTpin { get; set; }
    }
}
