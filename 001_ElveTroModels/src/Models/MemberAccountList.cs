/*
 * One member account row: two account number strings, branch code, customer number and name, and
 * product description.
 */
namespace ElveTro.Models
{
    public class MemberAccountList
    {
        public string ResponseAccountNumber { get; set; }
        public string ResponseBRcode { get; set; }
        public string ResponseCustomerNumber { get; set; }
        public string ResponseCustomerName { get; set; }
        public string Response15DigAccountNumber { get; set; }
        public string ResponseProductDesc { get; set; }
    }
}
