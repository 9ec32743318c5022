/*
 * Flat profile of one account holder in which every field is a string, including balance, rate,
 * dates and branch code. No numeric or date parsing happens in this type.
 */
namespace ElveTro.Models
{
    public class CustomerProfile
    {
        public string accountHolderName { get; set; }

        public string accountNumber { get; set; }

        public string customerId { get; set; }
        /// <summary>
        /// The address is split over address to address4, each null unless set.
        /// </summary>
        public string address { get; set; }
        public string address2 { get; set; }
        public string address3 { get; set; }
        public string address4 { get; set; }
        public string nomineeName { get; set; }

        public string emailId { get; set; }

        public string panNumber { get; set; }

        public string aadhaarNumber { get; set; }

        public string Roi { get; set; }

        public string MobileNo { get; set; }

        public string type { get; set; }

        public string microcode { get; set; }

        public string Dob { get; set; }  

        public string ProdDesc { get; set; }

        public string OpenDate { get; set; }

        public string mode { get; set; }

        public string Status { get; set; }

        public string brcode { get; set; }

        /// <summary>
        /// bal is text, so any arithmetic on it requires parsing first.
        /// </summary>
        public string bal { get; set; }

        public string ifscCode { get; set; }

        public string pincode { get; set; }

        public string username { get; set; }

        public string brname { get; set; }
    }
}
