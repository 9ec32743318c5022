/*
 * One request entry with customer number, user name, request number, request date and account
 * number, all held as strings.
 */
namespace ElveTro.Models
{
    public class ForgetPasswordListsResponse
    {
        public string CustomerNo { get; set; }

        public string UserName { get; set; }

        public string RequestNo { get; set; }

        public string DateOfRequest { get; set; }

        public string AccountNo { get; set; }
    }
}
