using System.Collections.Generic;

namespace ElveTro.Models
{
    public class FSwitchLoginValidationsResponse
    {
        public string CustomerNumber { get; set; }
        public string CustomerName { get; set; }
        public string CustomerAddress { get; set; }
        public string EmailId { get; set; }
        public string MobileNo { get; set; }
        public string AccountType { get; set; }
        public string AccessToken { get; set; }
        public string LastLoginDate { get; set; }
        public List<FSwitchValidationAccountDetails> AccountDetailslst { get; set; }
    }
}
