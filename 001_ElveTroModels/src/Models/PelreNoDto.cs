/*
 * Holds customer id, mobile number and account number strings.
 */
namespace ElveTro.Models
{
   public class PelreNoDto
    {        
        public string customerID { get; set; }
        public string mobileNo { get; set; }
        public string AccNo { get; set; }
    }
}
