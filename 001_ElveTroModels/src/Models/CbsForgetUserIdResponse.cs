/*
 * The request carries Mobile, Account, Dob and an isForgetUserID flag; the response echoes the
 * three strings and adds customerNumber and a ResponseStatus.
 */
namespace ElveTro.Models
{
    public class CbsForgetUserIdRequest
    {
        public string Mobile { get; set; }
        public string Account { get; set; }
        public string Dob { get; set; }
        public bool isForgetUserID { get; set; }
    }
    public class CbsForgetUserIdResponse
    {
        public string Mobile { get; set; }
        public string Account { get; set; }
        public string Dob { get; set; }
        public string customerNumber { get; set; }
        public ResponseStatus ResponseStatus { get; set; }
    }

}
