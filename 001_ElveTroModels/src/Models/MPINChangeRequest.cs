/*
 * Request with a mobile number and old and new MPIN values, and a response holding only a status.
 */
namespace ElveTro.Models
{
    public class MPINChangeRequest
    {
        public string MobileNumber { get; set; }
        public string OldMPin { get; set; }
        public string NewMpin { get; set; }
    }

    public class MPINChangeResponse
    {
        public ResponseStatus ResponseStatus { get; set; }
    }
}
